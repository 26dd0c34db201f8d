/*
 * Shows a modal message dialog that works like the standard MessageBox but uses three fixed
 * buttons (OK, No, Cancel) and can show a checkbox. Every static Show overload calls ShowCore,
 * which creates a form, sets it up through chained setters, shows it, and then disposes of it.
 * InitializeButtons stores the chosen button set in MessageBoxButtons. SetDefalutButton and the
 * three click handlers read that value to decide which button gets focus and which DialogResult
 * each click returns, so InitializeButtons must run before them. Changing the message text resizes
 * the label's maximum size to fit the screen.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using ValvaRia.SharedResources;
using ValvaRia.UIExtensions;

namespace TORLATIX.Core.UI.MessageDialogs
{
    /// <summary>
    /// Per-call overrides for button images and tooltips. A null image or an empty tooltip keeps
    /// the button's current value. Only the owner overload that takes this type applies it.
    /// </summary>
    public class VxMessageBoxCustomOptions
    {
        public Bitmap ButtonYesImage { get; set; }
        public Bitmap ButtonNoImage { get; set; }
        public Bitmap ButtonCancelImage { get; set; }
        public string ButtonYesToolTip { get; set; }
        public string ButtonNoToolTip { get; set; }
        public string ButtonCancelToolTip { get; set; }
    }


    public partial class VXMessageBox : Form
    {
        /// <summary>
        /// Translation scope for every translated caption, message and tooltip key on this form.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.Core.UI.MessageDialogs.VXMessageBox";

        #region Properties
        /// <summary>
        /// Reads the checkbox's current state, so it also returns a value while the checkbox panel
        /// is hidden.
        /// </summary>
        public bool CheckboxChacked => m_checkBox.Checked;
        /// <summary>
        /// Set only by SetDefalutButton, so it stays at the enum default until ShowCore runs.
        /// </summary>
        public MessageBoxDefaultButton MessageBoxDefaultButton { get; private set; }
        /// <summary>
        /// Stays OKCancel until InitializeButtons replaces it. A form created directly, without
        /// ShowCore, still has Cancel hidden, so it shows only OK.
        /// </summary>
        public MessageBoxButtons MessageBoxButtons { get; private set; } = MessageBoxButtons.OKCancel;

        #endregion

        #region .ctor
        /// <summary>
        /// The designer values for the message, checkbox label and tooltips are replaced by
        /// translated defaults right after the controls are built. Setting the message text also
        /// runs the label sizing in m_messageLabel_TextChanged.
        /// </summary>
        public VXMessageBox() : base()
        {
            InitializeComponent();
                         
            InitalizeDefaultTransaltions();

        }
        
        /// <summary>
        /// Overloads that return a plain DialogResult drop the checkbox state. Only the checkbox
        /// and custom-options overloads return VXMessageBoxDialogResult.
        /// </summary>
        public static DialogResult Show(
            string text,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton,
            MessageBoxOptions options) => ShowCore(null, text, caption, buttons, icon, defaultButton, options, false).DialogResult;

        public static DialogResult Show(
            string text,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton) => ShowCore(null, text, caption, buttons, icon, defaultButton, 0, false).DialogResult;

        /// <summary>
        /// This is the only overload that passes a translation key, which SetText uses to register
        /// the message text.
        /// </summary>
        public static DialogResult Show(
            string text,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            string translationKey = null) => ShowCore(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, false, "", false, null, translationKey).DialogResult;

        public static DialogResult Show(
            string text,
            string caption,
            MessageBoxButtons buttons) => ShowCore(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false).DialogResult;

        /// <summary>
        /// An empty or whitespace label keeps the translated default checkbox text.
        /// </summary>
        public static VXMessageBoxDialogResult Show(
            string text,
            string caption,
            MessageBoxButtons buttons,
            bool showCheckbox,
            string checkboxLabel = "",
            bool checkboxValue = false) => ShowCore(null, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, showCheckbox, checkboxLabel, checkboxValue);

        public static DialogResult Show(
            string text,
            string caption) => ShowCore(null, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false).DialogResult;

        public static DialogResult Show(
            string text) => ShowCore(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false).DialogResult;

        /// <summary>
        /// The owner overloads mirror the ones above. The owner-less ones pass null, which
        /// ShowDialog treats as having no explicit owner.
        /// </summary>
        public static DialogResult Show(
            IWin32Window owner,
            string text,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton,
            MessageBoxOptions options) => ShowCore(owner, text, caption, buttons, icon, defaultButton, options, false).DialogResult;

        public static DialogResult Show(
            IWin32Window owner,
            string text,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton) => ShowCore(owner, text, caption, buttons, icon, defaultButton, 0, false).DialogResult;

        public static DialogResult Show(
            IWin32Window owner,
            string text,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon) => ShowCore(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, false).DialogResult;

        public static DialogResult Show(
            IWin32Window owner,
            string text,
            string caption,
            MessageBoxButtons buttons) => ShowCore(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false).DialogResult;

        public static VXMessageBoxDialogResult Show(
            IWin32Window owner,
            string text,
            string caption,
            MessageBoxButtons buttons,
            bool showCheckbox,
            string checkboxLabel = "",
            bool checkboxValue = false) => ShowCore(owner, text, caption, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, showCheckbox, checkboxLabel, checkboxValue);

        public static DialogResult Show(
            IWin32Window owner,
            string text,
            string caption) => ShowCore(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0, false).DialogResult;

        public static DialogResult Show(
            IWin32Window owner,
            string text) => ShowCore(owner, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 0).DialogResult;

        /// <summary>
        /// This is the only way to apply VxMessageBoxCustomOptions. The default button here is
        /// always Button1.
        /// </summary>
        public static VXMessageBoxDialogResult Show(IWin32Window owner, string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon, VxMessageBoxCustomOptions customOptions,
            bool showCheckbox = false, string checkboxLabel = "", bool checkboxValue = false) =>
                ShowCore(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1, 0, showCheckbox, checkboxLabel, checkboxValue, customOptions);


        #endregion

        #region Methods

        /// <summary>
        /// Hides Form.ShowDialog, so a caller holding a Form reference gets the base version
        /// instead. The checkbox is read after the dialog closes and before ShowCore disposes of
        /// the form.
        /// </summary>
        public new VXMessageBoxDialogResult ShowDialog(IWin32Window owner = null)
        {
            return new VXMessageBoxDialogResult(base.ShowDialog(owner), m_checkBox.Checked);
        }

        /// <summary>
        /// A blank label keeps the current (translated) checkbox text. The panel starts hidden in
        /// the designer, so calling this is the only way to show it.
        /// </summary>
        public VXMessageBox SetCheckbox(string label, bool defaultValue = false)
        {
            m_checkBox.Text = string.IsNullOrWhiteSpace(label) ? m_checkBox.Text : label;

            m_checkboxPanel.Visible = true;
            m_checkBox.Checked = defaultValue;

            return this;
        }
        /// <summary>
        /// Maps the standard default-button positions onto the three fixed buttons. Button1 and any
        /// unknown value focus OK, and Button3 always focuses Cancel.
        /// </summary>
        private VXMessageBox SetDefalutButton(MessageBoxDefaultButton defaultButton)
        {
            switch (defaultButton)
            {
                case MessageBoxDefaultButton.Button1:
                    m_buttonOK.Select();
                    break;
                case MessageBoxDefaultButton.Button2:
                    // With OKCancel or RetryCancel the second visible button is Cancel, since No stays hidden;
                    // every other set that shows No treats it as the second button.
                    if(MessageBoxButtons == MessageBoxButtons.OKCancel
                        || MessageBoxButtons == MessageBoxButtons.RetryCancel)
                    {
                        m_buttonCancel.Select();
                    }
                    else
                    {
                        m_buttonNo.Select();   
                    }
                    break;
                case MessageBoxDefaultButton.Button3:
                    m_buttonCancel.Select();
                    break;
                default:
                    m_buttonOK.Select();
                    break;
            }

            // The value is stored even when it is not a defined enum value, although focus then
            // falls back to OK.
            MessageBoxDefaultButton = defaultButton;

            return this;
        }
        /// <summary>
        /// OK is always visible from the designer. For example, YesNoCancel shows all three buttons
        /// and gives OK the "Yes" tooltip, OKCancel shows OK and Cancel, and OK alone shows only
        /// OK.
        /// </summary>
        private VXMessageBox InitializeButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                case MessageBoxButtons.RetryCancel:
                case MessageBoxButtons.YesNoCancel:
                case MessageBoxButtons.AbortRetryIgnore:
                    m_buttonCancel.Visible = true;
                    break;
                default:
                    break;
            }

            // AbortRetryIgnore shows No as Abort, yet OK gets the "Yes" tooltip here, although
            // the OK handler returns Retry for it when clicked.
            if (buttons == MessageBoxButtons.YesNo
                || buttons == MessageBoxButtons.YesNoCancel
                || buttons == MessageBoxButtons.AbortRetryIgnore )
            {
                m_buttonNo.Visible = true;
                m_buttonOK.SetTipRanorex(Translation.Tip(CLASS_NAME, "YesButton", "Yes"), CLASS_NAME, "YesButton", TranslationTopic.CtrlTip);
            }

            if (buttons == MessageBoxButtons.YesNoCancel
                || buttons == MessageBoxButtons.AbortRetryIgnore)
            {
                // "Abort" will also replace the normal "Cancel"-Icon
                m_buttonCancel.Appearance.Image = Resources.Icon24x24(@"general_cancel");
            }

            // Must be set before SetDefalutButton and before any click, because both read it.
            MessageBoxButtons = buttons;

            return this;
        }
        /// <summary>
        /// A blank or whitespace caption falls back to the fixed product title.
        /// </summary>
        private VXMessageBox SetCaption(string caption)
        {
            this.SetTextRanorex(string.IsNullOrWhiteSpace(caption) ? "ValvaRia VX" : caption, CLASS_NAME, "Caption", TranslationTopic.Caption);

            return this;
        }
        /// <summary>
        /// A blank or whitespace text leaves the translated "Are you sure ?" default in place. Each
        /// assignment fires TextChanged, which recomputes the label's maximum size.
        /// </summary>
        private VXMessageBox SetText(string text, string translationKey = null)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                m_messageLabel.Text = text;

                // set Translationkey for Additional Text
                if (!string.IsNullOrEmpty(translationKey))
                {
                    m_messageLabel.SetKeyRanorex(text, CLASS_NAME, translationKey, TranslationTopic.Caption);
                }
            }
                
            return this;
        }
        /// <summary>
        /// Standard enum aliases share these values: Error and Stop equal Hand, Warning equals
        /// Exclamation, and Information equals Asterisk. So, for example, MessageBoxIcon.Error
        /// shows the error image.
        /// </summary>
        private VXMessageBox SetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Hand:
                    m_icon.Image = Resources.Icon32x32(@"general_error");
                    break;
                case MessageBoxIcon.Question:
                    m_icon.Image = Resources.Icon32x32(@"general_question");
                    break;
                case MessageBoxIcon.Exclamation:
                    m_icon.Image = Resources.Icon32x32(@"general_warning");
                    break;
                case MessageBoxIcon.None:
                case MessageBoxIcon.Asterisk:
                default:
                    m_icon.Image = Resources.Icon32x32(@"general_information");
                    break;
            }

            return this;
        }
        /// <summary>
        /// The using block disposes of the form once ShowDialog returns. The returned result
        /// already holds both the DialogResult and the checkbox state.
        /// </summary>
        private static VXMessageBoxDialogResult ShowCore(
            IWin32Window owner,
            string text, 
            string caption, 
            MessageBoxButtons buttons, 
            MessageBoxIcon icon, 
            MessageBoxDefaultButton defaultButton, 
            MessageBoxOptions options,
            bool showCheckbox = false,
            string checkboxLabel = "",
            bool checkboxDefault = false,
            VxMessageBoxCustomOptions customOptions = null,
            string translationKey = null)
        {
            using (VXMessageBox vxMessageBox = new VXMessageBox())
            {
                // The order matters. InitializeButtons must come before SetDefalutButton because
                // the Button2 case reads MessageBoxButtons.
                vxMessageBox
                    .SetIcon(icon)
                    .SetText(text, translationKey)
                    .SetCaption(caption)
                    .InitializeButtons(buttons)
                    .SetDefalutButton(defaultButton);

                // Runs after InitializeButtons, so custom images and tooltips override the Cancel
                // image and "Yes" tooltip set there.
                if (customOptions != null)
                {
                    vxMessageBox.ApplyButtonCustomImages(customOptions);
                }

                if (showCheckbox)
                {
                    vxMessageBox.SetCheckbox(checkboxLabel, checkboxDefault);
                }

                return vxMessageBox.ShowDialog(owner);
            }
        }

        /// <summary>
        /// The null-coalescing operator keeps the current image when an override is null. Tooltips
        /// change only for non-empty strings.
        /// </summary>
        private VXMessageBox ApplyButtonCustomImages(VxMessageBoxCustomOptions vxOptions)
        {
            m_buttonOK.Appearance.Image = vxOptions.ButtonYesImage ?? m_buttonOK.Appearance.Image; 
            m_buttonNo.Appearance.Image = vxOptions.ButtonNoImage ?? m_buttonNo.Appearance.Image;
            m_buttonCancel.Appearance.Image = vxOptions.ButtonCancelImage ?? m_buttonCancel.Appearance.Image;

            if (!string.IsNullOrEmpty(vxOptions.ButtonYesToolTip))
            {
                m_buttonOK.SetTooltip(vxOptions.ButtonYesToolTip);
            }

            if (!string.IsNullOrEmpty(vxOptions.ButtonNoToolTip))
            {
                m_buttonNo.SetTooltip(vxOptions.ButtonNoToolTip);
            }

            if (!string.IsNullOrEmpty(vxOptions.ButtonCancelToolTip))
            {
                m_buttonCancel.SetTooltip(vxOptions.ButtonCancelToolTip);
            }

            return this;
        }

        /// <summary>
        /// Assigning the message text here fires TextChanged during construction, so the label gets
        /// a sized maximum before any caller text arrives.
        /// </summary>
        private void InitalizeDefaultTransaltions()
        {
            // set default ToolTips
            m_checkBox.Text = Translation.Msg(CLASS_NAME, "CheckboxText", "Don't show this message again");
            m_messageLabel.Text = Translation.Msg(CLASS_NAME, "MessageText", "Are you sure ?");
            
            m_buttonOK.SetTipRanorex(Translation.Tip(CLASS_NAME, "OkButton", "OK"), CLASS_NAME, "OkButton", TranslationTopic.CtrlTip);
            m_buttonNo.SetTipRanorex(Translation.Tip(CLASS_NAME, "NoButton", "No"), CLASS_NAME, "NoButton", TranslationTopic.CtrlTip);
            m_buttonCancel.SetTipRanorex(Translation.Tip(CLASS_NAME, "CancelButton", "Cancel"), CLASS_NAME, "CancelButton", TranslationTopic.CtrlTip);
        }
        #endregion

        #region EventHandler


        /// <summary>
        /// No has no designer DialogResult, so this handler alone decides the result. Setting
        /// DialogResult on a modal form closes it.
        /// </summary>
        private void m_buttonNo_Click(object sender, EventArgs e)
        {
            if(MessageBoxButtons == MessageBoxButtons.AbortRetryIgnore)
            {
                DialogResult = DialogResult.Abort;
            }
            else
            {
                DialogResult = DialogResult.No;
            }

        }

        /// <summary>
        /// Falls back to OK for OK and OKCancel.
        /// </summary>
        private void m_buttonOK_Click(object sender, EventArgs e)
        {
            // The Yes sets return Yes, and the Retry sets return Retry, because OK stands in for
            // Retry there.
            if (MessageBoxButtons == MessageBoxButtons.YesNo
                || MessageBoxButtons == MessageBoxButtons.YesNoCancel)
            {
              DialogResult = DialogResult.Yes;
            }
            else
            if (MessageBoxButtons == MessageBoxButtons.RetryCancel
                || MessageBoxButtons == MessageBoxButtons.AbortRetryIgnore)
            {
                DialogResult = DialogResult.Retry;
            }
            else            
            {
              DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// For AbortRetryIgnore this handler sets Ignore. For every other button set it sets
        /// Cancel.
        /// </summary>
        private void m_buttonCancel_Click(object sender, EventArgs e)
        {
            // The cancelbutton either refers to "Cancel" or to "Ignore"
            if (MessageBoxButtons == MessageBoxButtons.AbortRetryIgnore)
            {
                DialogResult = DialogResult.Ignore;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Caps the auto-sized label so long messages wrap into a block shaped roughly like the
        /// primary screen's working area.
        /// </summary>
        private void m_messageLabel_TextChanged(object sender, EventArgs e)
        {
            using (Graphics g = this.CreateGraphics())
            {
                // MeasureString gives the text's size with no width limit, so sz.Width is the full
                // length of each line as drawn.
                SizeF sz = g.MeasureString(m_messageLabel.Text, m_messageLabel.Font);
                // Width is the square root of the text area times the screen's aspect ratio, kept
                // between 340 and the working width minus 100. For example, on a 1920x1040 area,
                // text measuring 6000x13 gives sqrt(78000 × 1.846) ≈ 379. Text measuring 2000x13
                // gives about 219, which is raised to 340.
                int width = Math.Min(Math.Max(340, (int)(Math.Sqrt((double)Screen.PrimaryScreen.WorkingArea.Width / (double)Screen.PrimaryScreen.WorkingArea.Height * (double)sz.Width * (double)sz.Height))),Screen.PrimaryScreen.WorkingArea.Width-100);
                // The height limit is the working-area height minus 100, regardless of the text.
                // The label wraps at the width above and grows down until it reaches this height.
                int height = Screen.PrimaryScreen.WorkingArea.Height-100;
                m_messageLabel.MaximumSize = new Size(width, height);
            }
        }
        #endregion

    }
}
