/*
 * Gives a dialog button an icon, a dialog result and a default tooltip, all chosen by its
 * Function. Setting Function picks the image from the shared 32x32 button icons and the tooltip
 * text through Translation. TooltipText, SetTooltip and Function all reach the button's own
 * ToolTip component through SetToolTip, which also records the text. The class in
 * TORLATIX.UIExtensions only makes the same button available under that namespace.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Dialog button whose Function gives it its icon, its dialog result and a default tooltip.
    /// </summary>
    public class ButtonBase : UltraButton
    {
        /// <summary>
        /// The aliases share their targets' values, so Yes, OK, Ok, ok and Confirm all act exactly
        /// as OkButton. Undefined equals Unknown, which is 0 and so is the Function of a new
        /// button.
        /// </summary>
        public enum FunctionType
        {
            Unknown,
            OkButton,
            CancelButton,
            HelpButton,
            ClipboardCopyButton,
            SaveButton,
            DeleteButton,
            OpenButton,
            NoButton,
            Undefined = Unknown,
            ok = OkButton,
            Yes = OkButton,
            Confirm = OkButton,
            OK = OkButton,
            Ok = OkButton,
            Cancel = CancelButton,
            close = CancelButton,
        }

        private const string CLASS_NAME = "TORLATIX.Core.UI.ButtonBase";

        /// <summary>
        /// Owned by this button and released in Dispose.
        /// </summary>
        private readonly ToolTip _toolTip = new ToolTip();
        private FunctionType _function;
        private string _tooltipText;
        private string _tooltipTitle;

        public FunctionType Function
        {
            get { return _function; }
            set
            {
                _function = value;
                Appearance.Image = FunctionIcon(value);
                // Only OK, Cancel and No set DialogResult. Any other function leaves the result
                // that was already set, so a button switched from OkButton to SaveButton still
                // answers OK.
                switch (value)
                {
                    case FunctionType.OkButton: DialogResult = DialogResult.OK; break;
                    case FunctionType.CancelButton: DialogResult = DialogResult.Cancel; break;
                    case FunctionType.NoButton: DialogResult = DialogResult.No; break;
                }
                // A tooltip already set is kept; the function's own tooltip applies only while none is set.
                if (string.IsNullOrEmpty(_tooltipText))
                    SetToolTip(FunctionTooltip(value));
            }
        }

        public string TooltipText
        {
            get { return _tooltipText; }
            set { SetToolTip(value); }
        }

        /// <summary>
        /// The property keeps a null title, while the ToolTip is given an empty string in its
        /// place.
        /// </summary>
        public string TooltipTitle
        {
            get { return _tooltipTitle; }
            set
            {
                _tooltipTitle = value;
                _toolTip.ToolTipTitle = value ?? string.Empty;
            }
        }

        public HAlign ImageAlign
        {
            get { return Appearance.ImageHAlign; }
            set { Appearance.ImageHAlign = value; }
        }

        public void SetTooltip(string text)
        {
            SetToolTip(text);
        }

        /// <summary>
        /// Both the property setter and the Function setter end here. The text stored here is the
        /// one Function checks, so a tooltip set by a function counts as set from then on.
        /// </summary>
        private void SetToolTip(string text)
        {
            _tooltipText = text;
            _toolTip.SetToolTip(this, text);
        }

        /// <summary>
        /// Unknown and any other unlisted value give null, which clears an image set earlier.
        /// CancelButton and NoButton share the Cancel icon.
        /// </summary>
        private static Image FunctionIcon(FunctionType function)
        {
            switch (function)
            {
                case FunctionType.OkButton: return global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Ok");
                case FunctionType.CancelButton:
                case FunctionType.NoButton: return global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Cancel");
                case FunctionType.HelpButton: return global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Help");
                case FunctionType.SaveButton: return global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Save");
                case FunctionType.DeleteButton: return global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Delete");
                case FunctionType.ClipboardCopyButton: return global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Copy");
                case FunctionType.OpenButton: return global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("OpenFolder");
                default: return null;
            }
        }

        /// <summary>
        /// Each text is looked up under CLASS_NAME and the function's name. Unknown gives null,
        /// which leaves the tooltip unset, so a later Function change can still set its own.
        /// </summary>
        private static string FunctionTooltip(FunctionType function)
        {
            switch (function)
            {
                case FunctionType.OkButton: return Translation.Tip(CLASS_NAME, "OkButton", "OK");
                case FunctionType.CancelButton: return Translation.Tip(CLASS_NAME, "CancelButton", "Cancel");
                case FunctionType.HelpButton: return Translation.Tip(CLASS_NAME, "HelpButton", "Help");
                case FunctionType.SaveButton: return Translation.Tip(CLASS_NAME, "SaveButton", "Save");
                case FunctionType.DeleteButton: return Translation.Tip(CLASS_NAME, "DeleteButton", "Delete");
                case FunctionType.ClipboardCopyButton: return Translation.Tip(CLASS_NAME, "ClipboardCopyButton", "Copy to clipboard");
                case FunctionType.OpenButton: return Translation.Tip(CLASS_NAME, "OpenButton", "Open");
                case FunctionType.NoButton: return Translation.Tip(CLASS_NAME, "NoButton", "No");
                default: return null;
            }
        }

        /// <summary>
        /// The ToolTip is not held in a component container, so it is disposed here, only when
        /// disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace TORLATIX.UIExtensions
{
    /// <summary>
    /// The dialog button under the name some dialogs use for it.
    /// </summary>
    public class ButtonBase : TORLATIX.Core.UI.ButtonBase
    {
    }
}
