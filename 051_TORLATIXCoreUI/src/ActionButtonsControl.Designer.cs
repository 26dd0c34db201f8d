// ActionButtonsControl

namespace TORLATIX.Core.UI
{
    using Infragistics.Win.Misc;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Control which provides buttons placement services
    /// </summary>
    public partial class ActionButtonsControl : UserControl
    {
        /// <summary>
        /// Dimensions of the image in context menu strip item
        /// </summary>
        private const int ContextMenuImageDimension = 24;    

        /// <summary>
        /// Dictionary to backup enabled states of <see cref="ActionItem"/>s
        /// </summary>
        private Dictionary<string, bool> _saveForRestore;
        

        /// <summary>
        /// Checks whether there are any buttons on the panel or not
        /// </summary>
        /// <returns></returns>
        public bool HasButtons => _buttons.Count > 0;

        /// <summary>
        /// Contains map of action codes to action items
        /// </summary>
        private Dictionary<string, ActionItem> _actionItems = new Dictionary<string, ActionItem>();

        /// <summary>
        /// Contains map of button/picture codes to actual buttons and pictures
        /// </summary>
        private Dictionary<string, PictureBox> _pictures = new Dictionary<string, PictureBox>();
        private Dictionary<string, UltraButton> _buttons = new Dictionary<string, UltraButton>();
        private Dictionary<string, ToolStripItem> _contextMenuItems = new Dictionary<string, ToolStripItem>();

        private ContextMenuStrip _contextMenu = new ContextMenuStrip();
        private ToolTip _toolTip = new ToolTip();

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionButtonsControl"/> class.
        /// </summary>
        public ActionButtonsControl()
        {
            InitializeComponent();

            if (DesignMode || LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Designtime)
            {
                Add(ActionItem.CreateAddItem("New", () => { }));
                Add(ActionItem.CreateEditItem("Edit", () => { }));
                ActionItem copyItem = ActionItem.CreateCopyItem("Copy", () => { });
                copyItem.Options = new ItemOptions { Align = Alignment.Right };
                Add(copyItem);
                ActionItem deleteItem = ActionItem.CreateDeleteItem("Delete", () => { });
                deleteItem.Options = new ItemOptions { Align = Alignment.Right };
                Add(deleteItem);
            }
        }

        /// <summary>
        /// Enables all action buttons and shortcuts
        /// </summary>
        /// <param name="restoreSaved">Restores state of actions to the state before<see cref="DisableAll"/> is called</param>
        public void EnableAll(bool restoreSaved = false)
        {
            if (restoreSaved && _saveForRestore != null)
            {
                _saveForRestore.ForEach(t => _actionItems[t.Key].Enabled = t.Value);
                _saveForRestore.Clear();
                _saveForRestore = null;
            }
            else
            {
                _actionItems.Values.ForEach(item =>
                {
                    item.Enabled = true;
                });
            }
        }

        /// <summary>
        /// Enables individual item by code
        /// </summary>
        /// <param name="code">Action code from <see cref="ActionCode"/></param>
        public void Enable(string code)
        {
            ActionItem item = GetItem(code);
            if (item != null)
            {
                item.Enabled = true;
            }
        }


        /// <summary>
        /// Disables all action buttons and shortcuts.
        /// </summary>
        /// <param name="save">Backup current state - use to restore it later on</param>
        public void DisableAll(bool save = false)
        {
            if (save && (_saveForRestore == null || _saveForRestore.Count == 0))
            {
                _saveForRestore = new Dictionary<string, bool>();
                _actionItems.ForEach(t => _saveForRestore.Add(t.Key, t.Value.Enabled));
            }

            _actionItems.Values.ForEach(item =>
            {
                item.Enabled = false;
            });
        }

        /// <summary>
        /// Dissables individual item by code
        /// </summary>
        /// <param name="code">Action code from <see cref="ActionCode"/></param>
        public void Disable(string code)
        {
            ActionItem item = GetItem(code);
            if (item != null)
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// Insert new group of actions after action with given code
        /// </summary>
        /// <param name="code">Action code after which we will insert items</param>
        /// <param name="actions">Actions list to inser in order</param>
        public void InsertAfter(string code, List<ActionItem> actions)
        {
            int? index = null;

            // First find the standard button/picture from the array
            if (_actionItems.TryGetValue(code, out var action))
            {                
                Control control = action.IsPicture ? _pictures[code] : (Control)_buttons[code];
                index = (
                    (action.Options.Align == Alignment.Left) ?
                        leftButtonsPanel.Controls.GetChildIndex(control, false) :
                        rightButtonsPanel.Controls.GetChildIndex(control, false)) switch
                {
                    < 0 => null,
                    var result => result + 1,
                };
            }

            List<ActionItem> ordered = new List<ActionItem>(actions);
            if (index != null)
            {
                ordered.Reverse();
            }

            ordered.ForEach(item =>
            {
                Add(item, index, true);
            });
        }

        /// <summary>
        /// Adds wide range of actions to the panel
        /// </summary>
        public void AddRange(List<ActionItem> actions)
        {
            actions.ForEach(item => 
            {
                Add(item, addToContextMenu: true);
            });                
        }


        /// <summary>
        /// Adds action item to panel with button/picture and to context menu
        /// </summary>
        /// <param name="item"><see cref="ActionItem"/> instance</param>
        /// <param name="index">Panel index where to insert new control</param>
        /// <param name="addToContextMenu">Flag to add <see cref="ActionItem"/> to context menu</param>
        public void Add(ActionItem item, int? index = null, bool addToContextMenu = true)
        {
            if (_actionItems.ContainsKey(item.Code))
            {
                throw new Exception("Can't add menu item. Given action code is already used");
            }

            if (item.Options == null)
            {
                item.Options = new ItemOptions();
            }

            _actionItems[item.Code] = item;

            if (item.IsPicture)
            {                
                AddPictureBox(item, index);
            }
            else
            {                
                AddActionButton(item, index);
            }

            if (addToContextMenu)
            {
                AddMenuItem(item);
            }

            item.PropertyChanged += OnActionItemPropertyChanged;
        }

        /// <summary>
        /// Called when <see cref="ActionItem"/> is changed programatically
        /// </summary>
        /// <param name="sender">Changed <see cref="ActionItem"/></param>
        /// <param name="args">Event object</param>
        private void OnActionItemPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            ActionItem item = (ActionItem)sender;
            Control control = item.IsPicture ? _pictures[item.Code] : (Control)_buttons[item.Code];

            switch (args.PropertyName)
            {                
                case nameof(ActionItem.Visible):
                    control.Visible = item.Visible;
                    if (_contextMenuItems.ContainsKey(item.Code))
                    {
                        _contextMenuItems[item.Code].Visible = item.Visible;
                    }

                    break;
                case nameof(ActionItem.Enabled):
                    control.Enabled = item.Enabled;
                    if (_contextMenuItems.ContainsKey(item.Code))
                    {
                        _contextMenuItems[item.Code].Enabled = item.Enabled;
                    }

                    break;
                case nameof(ActionItem.Image):
                    ShowCurrentImage(control, item);

                    if (_contextMenuItems.ContainsKey(item.Code))
                    {
                        _contextMenuItems[item.Code].Image = item.Checked ? item.ImageChecked : item.Image;
                    }

                    break;
                case nameof(ActionItem.Checked):
                    ShowCurrentImage(control, item);
                    break;
                case nameof(ActionItem.Text):
                    _toolTip.SetToolTip(control, item.ToolTipText ?? item.Text);

                    if (_contextMenuItems.ContainsKey(item.Code))
                    {
                        _contextMenuItems[item.Code].Text = item.Text;
                    }

                    break;
                case nameof(ActionItem.ToolTipText):
                    _toolTip.SetToolTip(control, item.ToolTipText ?? item.Text);
                    break;
            }
        }

        /// <summary>
        /// Shows the item's checked or plain image on its picture box or button.
        /// </summary>
        private static void ShowCurrentImage(Control control, ActionItem item)
        {
            if (control is PictureBox picture)
            {
                picture.Image = item.Checked ? item.ImageChecked : item.Image;
            }
            else
            {
                UltraButton ultraButton = (UltraButton)control;
                ultraButton.Appearance.Image = item.Checked ? item.ImageChecked : item.Image;
            }
        }

        /// <summary>
        /// Adds action button to panel
        /// </summary>
        /// <param name="item"><see cref="ActionItem"/> instance</param>
        /// <param name="index">Panel index where to insert new control</param>
        private void AddActionButton(ActionItem item, int? index)
        {
            UltraButton button = new UltraButton();
            button.Name = item.Code;
            button.Visible = item.Visible;
            button.Enabled = item.Enabled;
            button.Appearance.Image = item.Image;
            button.Click += (sender, args) => { item.Action(); };
            button.Size = item.Options.Size;
            button.Margin = item.Options.Margin;
            button.Text = item.Options.ButtonText;
            button.AcceptsFocus = item.Options.AcceptFocus;

            // Add to actions dictionary
            _buttons.Add(item.Code, button);

            if (item.Options.Align == Alignment.Left)
            {
                leftButtonsPanel.Controls.Add(button);
                if (index != null)
                {
                    leftButtonsPanel.Controls.SetChildIndex(button, index.Value);
                }
            }
            else
            {
                rightButtonsPanel.Controls.Add(button);
                if (index != null)
                {
                    rightButtonsPanel.Controls.SetChildIndex(button, index.Value);
                }
            }

            _toolTip.SetToolTip(button, item.Text);
        }

        /// <summary>
        /// Adds action picture to panel
        /// </summary>
        /// <param name="item"><see cref="ActionItem"/> instance</param>
        /// <param name="index">Panel index where to insert new control</param>
        private void AddPictureBox(ActionItem item, int? index)
        {
            PictureBox pictureBox = new PictureBox();
            pictureBox.Name = item.Code;
            pictureBox.Visible = item.Visible;
            pictureBox.Enabled = item.Enabled;
            pictureBox.Image = item.Image;
            pictureBox.Size = item.Options.Size;
            pictureBox.Margin = item.Options.Margin;

            // Add to actions dictionary
            _pictures.Add(item.Code, pictureBox);

            if (item.Options.Align == Alignment.Left)
            {
                leftButtonsPanel.Controls.Add(pictureBox);
                if (index != null)
                {
                    leftButtonsPanel.Controls.SetChildIndex(pictureBox, index.Value);
                }
            }
            else
            {
                rightButtonsPanel.Controls.Add(pictureBox);
                if (index != null)
                {
                    rightButtonsPanel.Controls.SetChildIndex(pictureBox, index.Value);
                }
            }
        }

        /// <summary>
        /// Assigns context menu to the given <see cref="Control"/>
        /// </summary>
        /// <param name="control">Control instance</param>
        public void AssignContextMenu(Control control)
        {
            control.ContextMenuStrip = _contextMenu;        
            control.ContextMenuStrip.ImageScalingSize = new Size(ContextMenuImageDimension, ContextMenuImageDimension);
        }

        /// <summary>
        /// Adds action menu item to the context menu
        /// </summary>
        /// <param name="item"><see cref="ActionItem"/> instance</param>
        public void AddMenuItem(ActionItem item)
        {
            ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem(item.Text, item.Image);
            toolStripMenuItem.Name = item.Code;
            toolStripMenuItem.Visible = item.Visible;
            toolStripMenuItem.Enabled = item.Enabled;
            toolStripMenuItem.Click += (sender, args) =>
            {
                item.Action();
            };

            _contextMenuItems.Add(item.Code, toolStripMenuItem);
            _contextMenu.Items.Add(toolStripMenuItem);
        }

        /// <summary>
        /// Checks if given action code is used for any action item
        /// </summary>
        /// <param name="code"><see cref="ActionCode"/></param>
        /// <returns></returns>
        public bool Contains(string code)
        {
            return _actionItems.ContainsKey(code);
        }


        /// <summary>
        /// Gets <see cref="ActionItem"/> by code
        /// </summary>
        /// <param name="code"><see cref="ActionCode"/></param>
        /// <returns></returns>
        public ActionItem GetItem(string code)
        {
            // Actions are identified by ActionCode
            if (_actionItems.TryGetValue(code, out var item))
            {
                return item;
            }

            return null;
        }

        /// <summary>
        /// Action items rapid access
        /// </summary>
        /// <param name="code"><see cref="ActionCode"/></param>
        /// <returns></returns>
        public ActionItem this[string code]
        {
            get => GetItem(code);
            set => AddMenuItem(value);
        }
    }
}
