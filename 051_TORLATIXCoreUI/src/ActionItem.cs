using ValvaRia.SharedResources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Represents additional settings for ButtonControl 
    /// </summary>
    public class ItemOptions
    {
        /// <summary>
        /// Size of the <see cref="ActionItem"/>
        /// </summary>
        public Size Size { get; set; } = new Size(28, 28);

        /// <summary>
        /// Padding around the <see cref="ActionItem"/> 
        /// </summary>
        public Padding Margin { get; set; } = new Padding(0);

        /// <summary>
        /// Gets or sets the <see cref="ActionItem"/> text.
        /// </summary>
        public string ButtonText { get; set; }

        /// <summary>
        /// Accepts focus
        /// </summary>
        public bool AcceptFocus { get; set; } = true;

        /// <summary>
        /// <see cref="Alignment"/> of the <see cref="ActionItem"/>
        /// </summary>
        public Alignment Align { get; set; }
    }

    /// <summary>
    /// Represents single user control action. Has specific action sorting codes
    /// </summary>
    public class ActionItem : INotifyPropertyChanged
    {
        #region Checked logic

        /// <summary>
        /// Backing field for <see cref="Checked"/>
        /// </summary>
        private bool _checked;

        /// <summary>
        /// Checked state flag
        /// </summary>
        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked != value)
                {
                    _checked = value;
                    // The event fires only on a real change. ActionButtonsControl reacts by
                    // swapping the button image between Image and ImageChecked.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Checked)));
                }
            }
        }       

        #endregion Checked logic

        #region ActionItem creation helpers

        /// <summary>
        /// Gets or sets additional settings for button
        /// </summary>
        public ItemOptions Options { get; set; }

        /// <summary>
        /// Gets or sets whether the item is shown as a picture instead of a button
        /// </summary>
        public bool IsPicture { get; set; }


        /// <summary>
        /// Creates new save item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateSaveItem(string text, Action action)
        {
            // Every factory creates a new item that is enabled and visible unless its arguments
            // say otherwise. Its code is fixed by the factory, so each factory's item can be added
            // to a given control only once.
            Image image = Resources.ButtonIcon16x16("Save");
            return new ActionItem(ActionCode.Save, text, true, true, image, action);
        }

        /// <summary>
        /// Creates new edit item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateEditItem(string text, Action action)
        {
            // The image is resolved at creation time. Any later change must go through the Image
            // setter so that the control is notified.
            Image image = Resources.ButtonIcon16x16("Edit");
            return new ActionItem(ActionCode.Edit, text, true, true, image, action);
        }

        /// <summary>
        /// Creates delete edit item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateDeleteItem(string text, Action action)
        {
            Image image = Resources.ButtonIcon16x16("Delete");
            return new ActionItem(ActionCode.Delete, text, true, true, image, action);
        }

        /// <summary>
        /// Creates filter selected action item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateFilterSelectedItem(string text, Action action)
        {
            // This is the only factory that starts disabled, so its button and menu entry appear
            // greyed until the item is enabled.
            Image image = Resources.VXRibbonIcon32x32("Filter");
            return new ActionItem(ActionCode.FilterSelected, text, false, true, image, action);
        }

        /// <summary>
        /// Creates copy edit item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateCopyItem(string text, Action action)
        {
            Image image = Resources.ButtonIcon16x16("Copy");
            return new ActionItem(ActionCode.Copy, text, true, true, image, action);
        }

        /// <summary>
        /// Creates paste edit item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreatePasteItem(string text, Action action)
        {
            Image image = Resources.ButtonIcon16x16("Paste");
            return new ActionItem(ActionCode.Paste, text, true, true, image, action);
        }

        /// <summary>
        /// Creates multiple edit item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateMultipleItem(string text, Action action)
        {
            // The second image becomes ImageChecked and is shown while Checked is true. The item
            // starts unchecked, so the first image is shown initially.
            Image image = Resources.ButtonIcon16x16("MultipleAction");
            Image imageMultipleDisabled = Resources.ButtonIcon16x16("MultipleActionGray");
            return new ActionItem(ActionCode.Multiple, text, true, true, false, image, imageMultipleDisabled, action);
        }

        /// <summary>
        /// Creates new inspection item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateNewInspectionItem(string text, Action action)
        {
            Image image = Resources.ButtonIcon16x16("InspCombined");
            return new ActionItem(ActionCode.NewInspection, text, true, true, image, action);
        }

        /// <summary>
        /// Creates new inspection revert item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateNewInspectionRevertItem(string text, Action action)
        {
            Image image = Resources.ImageButton16x16("revert-inspection");
            return new ActionItem(ActionCode.NewInspectionRevert, text, true, true, image, action);
        }

        /// <summary>
        /// Creates filter item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateFilterItem(string text, Action action)
        {
            // While Checked is true, the control shows the second image in place of the first.
            Image image = Resources.ButtonIcon16x16("FilterInactive");
            Image imageActive = Resources.ButtonIcon16x16("FilterActive");
            return new ActionItem(ActionCode.Filter, text, true, true, false, image, imageActive, action);
        }

        /// <summary>
        /// Creates filter set default item
        /// </summary>
        /// <param name="text">label text</param>
        /// <returns></returns>
        public static ActionItem CreateSetDefault(string text, Action action)
        {
            // Unlike most factories here, this one takes its image from the 32x32 icon set. The
            // button size still comes from ItemOptions, which defaults to 28x28.
            Image image = Resources.ButtonIcon32x32("icon-data-grid-set-default-32x32");
            return new ActionItem(ActionCode.SetDefault, text, true, true, image, action);
        }

        /// <summary>
        /// Creates add from parcels item
        /// </summary>
        /// <param name="text">label text</param>
        /// <returns></returns>
        public static ActionItem CreateAddFromParcelItem(string text, Action action)
        {
            // This reuses ActionCode.Add, the same code as CreateAddItem. Only one of the two can
            // be added to the same control, because a second Add with that code throws.
            Image image = Resources.ButtonIcon16x16("CreateSectionForParcel");
            return new ActionItem(ActionCode.Add, text, true, true, image, action);
        }

        /// <summary>
        /// Creates export item
        /// </summary>
        /// <param name="text">label text</param>
        /// <returns></returns>
        public static ActionItem CreateExportItem(string text, Action action)
        {
            Image image = Resources.ButtonIcon16x16("Export");
            return new ActionItem(ActionCode.Export, text, true, true, image, action);
        }

        /// <summary>
        /// Creates Cancel item
        /// </summary>
        /// <param name="text">label text</param>
        /// <returns></returns>
        public static ActionItem CreateCancelItem(string text, Action action)
        {
            Image image = Resources.ButtonIcon32x32("Cancel");
            return new ActionItem(ActionCode.Cancel, text, true, true, image, action);
        }

        /// <summary>
        /// Creates add edit item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateAddItem(string text, Action action)
        {
            // The designer-time preview of ActionButtonsControl builds its sample strip with this
            // factory.
            Image image = Resources.ButtonIcon32x32("New");
            return new ActionItem(ActionCode.Add, text, true, true, image, action);
        }

        /// <summary>
        /// Creates save layout edit item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem SaveLayoutItem(string text, Action action)
        {
            Image image = Resources.VXRibbonIcon32x32("ProfileSaveAs");
            return new ActionItem(ActionCode.SaveLayout, text, true, true, image, action);
        }

        /// <summary>
        /// Creates clear layout edit item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem ClearLayoutItem(string text, Action action)
        {
            Image image = Resources.VXRibbonIcon32x32("ProfileDelete");
            return new ActionItem(ActionCode.ClearLayout, text, true, true, image, action);
        }

        /// <summary>
        /// Creates wizard item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateWizardItem(string text, Action action)
        {
            Image image = Resources.ButtonIcon32x32("Wizard");
            return new ActionItem(ActionCode.Wizard, text, true, true, image, action);
        }

        /// <summary>
        /// Creates transfer data item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem TransferDataItem(string text, Action action)
        {
            Image image = Resources.ButtonIcon16x16("TransferData");
            return new ActionItem(ActionCode.TransferData, text, true, true, image, action);
        }

        /// <summary>
        /// Creates apply preset item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem ApplyPresetItem(string text, Action action)
        {
            Image image = Resources.ButtonIcon16x16("AddParts");
            return new ActionItem(ActionCode.ApplyPreset, text, true, true, image, action);
        }

        /// <summary>
        /// Creates move to first item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem MoveToFirstItem(string text, Action action)
        {
            Image image = Resources.Icon16x16("general_go_to_first");
            return new ActionItem(ActionCode.MoveToFirst, text, true, true, image, action);
        }

        /// <summary>
        /// Creates move to previous item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem MoveToPreviousItem(string text, Action action)
        {
            Image image = Resources.Icon16x16("general_go_to_previous");
            return new ActionItem(ActionCode.MoveToPrevious, text, true, true, image, action);
        }

        /// <summary>
        /// Creates move to next item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem MoveToNextItem(string text, Action action)
        {
            Image image = Resources.Icon16x16("general_go_to_next");
            return new ActionItem(ActionCode.MoveToNext, text, true, true, image, action);
        }

        /// <summary>
        /// Creates move to last item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem MoveToLastItem(string text, Action action)
        {
            Image image = Resources.Icon16x16("general_go_to_last");
            return new ActionItem(ActionCode.MoveToLast, text, true, true, image, action);
        }

        /// <summary>
        /// Creates flip direction item
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem FlipDirection(string text, Action action)
        {
            Image image = Resources.Icon16x16("flip-nodes");
            return new ActionItem(ActionCode.FlipDirection, text, true, true, image, action);
        }

        /// <summary>
        /// Flip inspection direction
        /// </summary>
        /// <param name="text">label text</param>
        /// <param name="action"><see cref="System.Action"/></param>
        /// <returns></returns>
        public static ActionItem CreateFlipInspectionDirection(string text, Action action)
        {
            Image image = Resources.ButtonIcon16x16("FlipInspectionDirection");
            return new ActionItem(ActionCode.FlipInspectionDirection, text, true, true, image, action);
        }

        /// <summary>
        /// Creates new instance of <see cref="ActionItem"/>
        /// </summary>
        /// <param name="code"><see cref="ActionCode"/> to assign to this item</param>
        /// <param name="text">Item text</param>
        /// <param name="enabled">Item enabled state</param>
        /// <param name="visible">Item visible state></param>
        /// <param name="image">Item image</param>
        /// <param name="isPicture">Whether the item is shown as a picture</param>
        public ActionItem(string code, string text, bool enabled, bool visible, Image image, bool isPicture)
        {
            // All properties are assigned before anyone can subscribe, so no PropertyChanged
            // notifications are raised during construction.
            Code = code;
            Text = text;
            // Enabled and Visible default to false. Passing false therefore leaves them unchanged
            // and raises nothing, and passing true changes them silently because there are no
            // subscribers yet.
            Enabled = enabled;
            Visible = visible;
            Image = image;
            // This overload never sets Action, so it stays null. ActionButtonsControl attaches no
            // click handler to picture items, but it does attach one to menu entries that invoke
            // Action.
            IsPicture = isPicture;
        }

        /// <summary>
        /// Creates new instance of <see cref="ActionItem"/>
        /// </summary>
        /// <param name="code"><see cref="ActionCode"/> to assign to this item</param>
        /// <param name="text">Item text</param>
        /// <param name="enabled">Item enabled state</param>
        /// <param name="visible">Item visible state></param>
        /// <param name="image">Item image</param>
        /// <param name="action">Delegate action to assign for the item</param>
        public ActionItem(string code, string text, bool enabled, bool visible, Image image, Action action)
        {
            Code = code;
            Text = text;
            Enabled = enabled;
            Visible = visible;
            Image = image;
            // The delegate is stored as given. Buttons and menu entries call it directly on click,
            // so a null delegate here reaches those handlers unchanged.
            Action = action;
        }

        /// <summary>
        /// Creates new instance of <see cref="ActionItem"/> with checked features
        /// </summary>
        /// <param name="code"><see cref="ActionCode"/> to assign to this item</param>
        /// <param name="text">Item text</param>
        /// <param name="enabled">Item enabled state</param>
        /// <param name="visible">Item visible state></param>
        /// <param name="checked">Item checked</param>
        /// <param name="imageUnchecked">Item image</param>
        /// <param name="imageChecked">Checked item image</param>
        /// <param name="action">Delegate action to assign for the item</param>
        public ActionItem(string code, string text, bool enabled, bool visible, bool @checked, Image imageUnchecked, Image imageChecked, Action action)
        {
            Code = code;
            Text = text;
            Enabled = enabled;
            Visible = visible;
            // Checked is assigned before the images. With no subscribers at this point, the order
            // does not affect what is shown; the control reads both images when it builds the
            // button.
            Checked = @checked;
            Image = imageUnchecked;
            // This is the only constructor that sets ImageChecked. Items built with the other
            // constructors have no checked image, so setting Checked on them shows null.
            ImageChecked = imageChecked;
            Action = action;
        }      

        /// <summary>
        /// Gets the action code
        /// </summary>
        public string Code { get; private set; }

        /// <summary>
        /// Backing field for <see cref="Text"/>
        /// </summary>
        private string _text;

        /// <summary>
        /// Gets or sets the <see cref="ActionItem"/> text.
        /// </summary>
        public string Text 
        {
            get => _text;
            set
            {
                // Strings are compared by value, so assigning equal text does not notify anyone.
                // Null is accepted, and it becomes the menu text and, without a ToolTipText, the
                // tooltip.
                if (_text != value)
                {
                    _text = value;
                    // The control updates the menu entry text, and the tooltip unless a custom
                    // ToolTipText is set.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Text)));
                }
            }
        }

        /// <summary>
        /// Backing field for <see cref="ToolTipText"/>
        /// </summary>
        private string _toolTipText;

        /// <summary>
        /// Gets or sets the <see cref="ActionItem"/> toolTipText.
        /// </summary>
        public string ToolTipText 
        {
            get => _toolTipText;
            set
            {
                // Setting this to null makes the control fall back to Text for the tooltip.
                if (_toolTipText != value)
                {
                    _toolTipText = value;
                    // CallerMemberName supplies "ToolTipText" here, which matches the name the
                    // control switches on.
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Subclasses can override this method, but only ToolTipText routes through it. The other
        /// setters invoke the event directly and so bypass any override.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Backing field for <see cref="Enabled"/>
        /// </summary>
        private bool _enabled;

        /// <summary>
        /// The <see cref="Enabled"/> state.
        /// </summary>
        public bool Enabled
        {
            get => _enabled;
            set
            {
                // The comparison stops redundant notifications. ActionButtonsControl's DisableAll
                // and EnableAll therefore only touch the controls of items whose state actually
                // changes.
                if (_enabled != value)
                {
                    _enabled = value;
                    // Both the panel control and the matching menu entry follow this value.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Enabled)));
                }
            }
        }

        /// <summary>
        /// Backing field for <see cref="Visible"/>
        /// </summary>
        private bool _visible;

        /// <summary>
        /// The <see cref="Visible"/> state.
        /// </summary>
        public bool Visible
        {
            get => _visible;
            set
            {
                // Visibility is mirrored onto both the panel control and the menu entry, if one
                // exists.
                if (_visible != value)
                {
                    _visible = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Visible)));
                }
            }
        }        

        /// <summary>
        /// Backing field for <see cref="Image"/>
        /// </summary>
        private Image _image;

        /// <summary>
        /// The <see cref="Image"/> state.
        /// </summary>
        public Image Image
        {
            get => _image;
            set
            {
                // This is a reference comparison. Assigning a different Image instance with the
                // same picture still notifies the control and replaces the displayed image.
                if (_image != value)
                {
                    _image = value;
                    // The control shows ImageChecked instead of this image while Checked is true,
                    // so changing Image during that time leaves the visible button image
                    // unchanged.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Image)));
                }
            }
        }

        /// <summary>
        /// Backing field for <see cref="ImageChecked"/>
        /// </summary>
        private Image _imageChecked;

        /// <summary>
        /// Config image for when its checked
        /// </summary>
        public Image ImageChecked
        {
            get => _imageChecked;
            set
            {
                if (_imageChecked != value)
                {
                    _imageChecked = value;
                    // The notification is raised only while the item is checked, because the
                    // unchecked display does not use this image.
                    if (PropertyChanged != null && _checked)
                    {
                        // The name sent is "ImageChecked", not "Image".
                        PropertyChanged(this, new PropertyChangedEventArgs(nameof(ImageChecked)));
                    }
                }
            }
        }

        /// <summary>
        /// Represents the action as <see cref="System.Action"/>
        /// </summary>
        public Action Action { get; set; }
        
        #endregion ActionItem creation helpers

        /// <summary>
        /// Property changed notification event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
