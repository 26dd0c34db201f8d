/*
 * Makes a check box that fails validation while unchecked. OnValidating asks IsValid, which clears
 * the shared ErrorProvider. If the box is unchecked, IsValid shows an error icon only when
 * DisplayErrorIcon is set and returns false, so the Validating event is cancelled. The message is
 * CheckedRequiredErrorMessage, or a translated default when that is blank.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.WinFormsControls
{
    public class CheckBoxValidate : CheckBox
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WinFormsControls.CheckBoxValidate";

        private IContainer components;
        private ErrorProvider errorProvider;

        public CheckBoxValidate()
        {
            InitializeComponent();
        }

        #region CheckedRequired
        [Description("Value required error message, if empty default message will be used")]
        public virtual string CheckedRequiredErrorMessage { get; set; }

        /// <summary>
        /// Blank or whitespace-only custom text counts as unset, so the translation lookup keyed by
        /// CLASS_NAME supplies the message instead.
        /// </summary>
        private string GetCheckedRequiredMessage()
        {
            if (string.IsNullOrWhiteSpace(CheckedRequiredErrorMessage))
            {
                return Core.Translation.Txt(CLASS_NAME, "CheckedRequiredErrorMessage", "Required");
            }
            return CheckedRequiredErrorMessage;
        }
        #endregion

        #region DisplayErrorIcon
        [DefaultValue(false)]
        public bool DisplayErrorIcon { get; set; }
        #endregion

        public bool IsValid()
        {
            // Clearing first removes an icon left by an earlier failed check once the box has been
            // checked.
            errorProvider.Clear();
            if (!this.Checked)
            {
                if (DisplayErrorIcon == true)
                    errorProvider.SetError(this, GetCheckedRequiredMessage());
                return false;
            }
            return true;
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (!IsValid())
                e.Cancel = true;
            base.OnValidating(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
