/*
 * Defines the string codes for the data presenter's actions and ActionItem, an observable record
 * of one action. An item holds a code, a label, enabled and visible flags, a normal image, an
 * optional checked image, a checked state and the callback to run. Factory methods build preset
 * items with new bitmaps made from the resource icons. Setters raise PropertyChanged only when a
 * value actually changes. Checked reports itself as an Image change, since listeners only need to
 * re-pick which image to show. Code, Text and Action are fixed once the item is built.
 */
using TORLATIX.ValvaRia.SDK.GIS.UI.Properties;
using System;
using System.Drawing;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.SDK.GIS.UI.DataPresenter
{
    /// <summary>
    /// These values become dictionary keys in ActionButtonsControl, so one control cannot hold two
    /// items with the same code.
    /// </summary>
    public class ActionCode
    {
        public const string ZoomToShape = "ZOOM";
        public const string CenterOnShape = "CENTER";
        public const string FlashShape = "FLASH";
        public const string ShowInVx = "SHOW_IN_VX";
        public const string HideEmptyColumns = "HIDE_EMPTY";
        public const string ShowSelected = "SHOW_SELECTED";
        public const string ShowAllColumns = "SHOW_ALL_COLUMNS";
    }

    public class ActionItem : INotifyPropertyChanged
    {
        private bool _checked;
        private bool _enabled;
        private bool _visible;
        private Image _image;
        private Image _imageChecked;

        public static ActionItem CreateCenterShapeItem(string text, Action action)
        {
            // Each call makes a new Bitmap from the resource, so every item holds its own image
            // object.
            Bitmap image = new Bitmap(Resources.icon_119_center_on_shape);
            return new ActionItem(ActionCode.CenterOnShape, text, true, true, image, action);
        }

        public static ActionItem CreateZoomToShapetItem(string text, Action action)
        {
            Bitmap image = new Bitmap(Resources.icon_118_zoom_to_shape);
            return new ActionItem(ActionCode.ZoomToShape, text, true, true, image, action);
        }

        public static ActionItem CreateFlashShapeItem(string text, Action action)
        {
            Bitmap image = new Bitmap(Resources.icon_117_flash_shape);
            return new ActionItem(ActionCode.FlashShape, text, true, true, image, action);
        }

        public static ActionItem CreateShowInVxItem(string text, Action action)
        {
            Bitmap image = new Bitmap(Resources.icon_21_infoVX);
            return new ActionItem(ActionCode.ShowInVx, text, true, true, image, action);
        }

        internal static ActionItem CreateShowSelectedItem(string text, Action action)
        {
            // Two-image items start unchecked. Because ImageChecked is set, a button click toggles
            // them between these two icons.
            Bitmap imageUnchecked = new Bitmap(Resources.icon_312_show_all_data_from_layer_in_grid);
            Bitmap imageChecked = new Bitmap(Resources.icon_313_show_only_selected_items_from_layer_in_grid);
            return new ActionItem(ActionCode.ShowSelected, text, true, true, false, imageUnchecked, imageChecked, action);
        }

        internal static ActionItem CreateShowAllColumnsItem(string text, Action action)
        {
            Bitmap imageUnchecked = new Bitmap(Resources.icon_314_show_only_template_visible_columns);
            Bitmap imageChecked = new Bitmap(Resources.icon_315_show_all_columns);
            return new ActionItem(ActionCode.ShowAllColumns, text, true, true, false, imageUnchecked, imageChecked, action);
        }

        /// <summary>
        /// Items from this constructor have no checked image, so their buttons never toggle
        /// Checked. The setters raise events here, but no handler can be attached yet.
        /// </summary>
        public ActionItem(string code, string text, bool enabled, bool visible, Image image, Action action)
        {
            this.Code = code;
            this.Text = text;
            this.Enabled = enabled;
            this.Visible = visible;
            this.Image = image;
            this.Action = action;
        }

        public ActionItem(string code, string text, bool enabled, bool visible, bool @checked, Image imageUnchecked, Image imageChecked, Action action)
        {
            this.Code = code;
            this.Text = text;
            this.Enabled = enabled;
            this.Visible = visible;
            // Checked is set before the images. With no subscribers yet, the order changes nothing
            // that is shown.
            this.Checked = @checked;
            this.Image = imageUnchecked;
            this.ImageChecked = imageChecked;
            this.Action = action;
        }

        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    // Raised as Image rather than Checked so the control's handler redraws with
                    // the image that matches the new state.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Image)));
                }
            }
        }

        /// <summary>
        /// Set only by the constructors, which keeps the key used in ActionButtonsControl stable.
        /// </summary>
        public string Code { get; private set; }

        public string Text { get; private set; }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Enabled)));
                }
            }
        }

        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                if (_visible != value)
                {
                    _visible = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Visible)));
                }
            }
        }

        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                if (_image != value)
                {
                    _image = value;
                    // While the item is checked, ImageChecked is shown, so replacing Image changes
                    // nothing visible and no event is raised. For example, with Checked true,
                    // replacing Image leaves the button showing ImageChecked.
                    if (!_checked)
                    {
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Image)));
                    }
                }
            }
        }

        public Image ImageChecked
        {
            get
            {
                return _imageChecked;
            }
            set
            {
                if (_imageChecked != value)
                {
                    _imageChecked = value;
                    // Mirrors Image: only a change to the image currently on screen is announced.
                    if (_checked)
                    {
                        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Image)));
                    }
                }
            }
        }

        /// <summary>
        /// Called on both button clicks and menu clicks.
        /// </summary>
        public Action Action { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
