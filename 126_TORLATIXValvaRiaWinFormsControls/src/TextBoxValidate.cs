/*
 * Extends TextBox with validation that runs when the control is validated. OnValidating trims the
 * text, then IsValid checks it against the FormatRX regular expression, the TestValid hook that
 * subclasses override, MinLength and the built-in MaxLength, stopping at the first failure. Each
 * failure clears and then optionally sets the ErrorProvider icon, using a custom message or a
 * translated default. A failed result cancels the Validating event and selects the text. Empty
 * text passes unless IsValid is called with mandatory set to true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.WinFormsControls
{
    [ToolboxBitmap(typeof(TextBoxValidate), "TORLATIX.ValvaRia.WinFormsControls.TextBoxValidate.bmp")]
    public class TextBoxValidate : TextBox
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WinFormsControls.TextBoxValidate";

        private IContainer components;
        private ErrorProvider errorProvider;

        public TextBoxValidate()
        {
            InitializeComponent();
            // The catch-all pattern accepts any text, so by default only the length rules can
            // fail; derived constructors replace it after this line runs.
            FormatRX = @"^.*$";
        }

        #region ValueRequired
        [Description("Value required error message, if empty default message will be used")]
        public virtual string ValueRequiredErrorMessage { get; set; }

        private string GetValueRequiredMessage()
        {
            if (string.IsNullOrWhiteSpace(ValueRequiredErrorMessage))
            {
                return Core.Translation.Txt(CLASS_NAME,"ValueRequiredErrorMessage", "Value is required");
            }
            return ValueRequiredErrorMessage;
        }
        #endregion

        #region FormatRX
        [Description("Regular Expression that is matched at Validation")]
        [DefaultValue(@"^.*$")]
        public virtual string FormatRX { get; set; }

        [Description("Invalid format error message, if empty default message will be used")]
        public virtual string InvalidFormatErrorMessage { get; set; }

        private string GetInvalidFormatMessage()
        {
            if (string.IsNullOrWhiteSpace(InvalidFormatErrorMessage))
            {
                return Core.Translation.Txt(CLASS_NAME,"InvalidFormatErrorMessage", "Invalid format");
            }
            return InvalidFormatErrorMessage;
        }
        #endregion

        #region MinLength
        [Description("Checks if entered value is longer then MinLength")]
        public virtual int? MinLength { get; set; }

        [Description("Not enough length error message, if empty default message will be used")]
        public virtual string MinLengthErrorMessage { get; set; }

        private string GetMinLengthMessage(int minLength)
        {
            if (string.IsNullOrWhiteSpace(MinLengthErrorMessage))
            {
                return Core.Translation.Txt(CLASS_NAME,"MinLengthErrorMessage", "Please enter at least {0} characters",minLength);
            }
            // A custom message may hold a {0} placeholder that receives the limit, e.g. "Min {0}"
            // with MinLength 3 becomes "Min 3".
            return string.Format(MinLengthErrorMessage, minLength);
        }
        #endregion

        #region MaxLength
        // Already exists MaxLength

        [Description("To long string error message, if empty default message will be used")]
        public virtual string MaxLengthErrorMessage { get; set; }

        private string GetMaxLengthMessage(int maxLength)
        {
            if (string.IsNullOrWhiteSpace(MaxLengthErrorMessage))
            {
                return Core.Translation.Txt(CLASS_NAME,"MaxLengthErrorMessage", "Please enter no more then {0} characters",maxLength);
            }
            return string.Format(MaxLengthErrorMessage, maxLength);
        }
        #endregion

        #region DisplayErrorIcon
        [DefaultValue(false)]
        public bool DisplayErrorIcon { get; set; }
        #endregion

        /// <summary>
        /// The mandatory flag only matters for empty text; OnValidating passes none, so an empty
        /// box always validates there.
        /// </summary>
        public bool IsValid(bool mandatory = false)
        {
            errorProvider.Clear();

            var valid = true;

            if (String.IsNullOrEmpty(Text))
            {
                if (mandatory)
                {
                    if (DisplayErrorIcon == true)
                        errorProvider.SetError(this, GetValueRequiredMessage());
                    return false;
                }
            }
            else
            {
                bool regexmatch = Regex.IsMatch(Text, FormatRX);
                if (regexmatch)
                {
                    // TestValid runs only after the regex matched, so overrides can rely on the
                    // text having the expected shape.
                    valid = TestValid(true);
                }
                else
                {
                    valid = false;
                }

                // A regex mismatch and a TestValid rejection both report the invalid-format
                // message.
                if (!valid)
                {
                    if (DisplayErrorIcon == true)
                        errorProvider.SetError(this, GetInvalidFormatMessage());
                    return false;
                }

                if (MinLength != null)
                {
                    // Lifted comparison on the nullable: with MinLength 3, "ab" has length 2 and
                    // fails; a null MinLength skips the check.
                    if (Text.Length < MinLength)
                    {
                        if (DisplayErrorIcon == true)
                            errorProvider.SetError(this, GetMinLengthMessage(MinLength.Value));
                        return false;
                    }
                }
                // MaxLength is the TextBox property; values of 0 or less skip this check.
                if (MaxLength > 0)
                {
                    if (Text.Length > MaxLength)
                    {
                        if (DisplayErrorIcon == true)
                            errorProvider.SetError(this, GetMaxLengthMessage(MaxLength));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Hook for subclasses: receives true after a regex match and returns whether extra checks
        /// pass; the base adds none.
        /// </summary>
        protected virtual bool TestValid(bool valid)
        {
            return valid;
        }

        #region Event Handling

        /// <summary>
        /// Trimming happens before validation, so leading or trailing spaces never fail the regex
        /// or count toward the length limits.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            // remove leading and trailing spaces
            Text = Text.Trim();

            // validate
            if (!IsValid())
            {
                // Selecting all text lets the user overwrite the rejected value directly.
                SelectAll();
                e.Cancel = true;
            }

            base.OnValidating(e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container and the ErrorProvider it owns; Dispose releases both through
        /// components.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.errorProvider = new ErrorProvider(this.components);
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
