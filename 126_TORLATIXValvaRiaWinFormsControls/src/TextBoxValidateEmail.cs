/*
 * Specializes the validating text box for e-mail addresses purely through its pattern; TestValid
 * adds no check beyond the base.
 */
using System.ComponentModel;

namespace TORLATIX.ValvaRia.WinFormsControls
{
    public class TextBoxValidateEmail : TextBoxValidate
    {
        private IContainer components;

        public TextBoxValidateEmail()
            : base()
        {
            InitializeComponent();
            // The local part starts with a word character or one of _+#~- and may then also
            // contain dots. After the single @, the domain starts and ends with a word character
            // and may contain dots and hyphens between.
            FormatRX = @"^[\w_+#~\-][\w._+#~\-]*@\w[\w.\-]*\w$";
        }

        #region FormatRX
        [DefaultValue(@"^[\w_+#~\-][\w._+#~\-]*@\w[\w.\-]*\w$")]
        public override string FormatRX
        {
            get
            {
                return base.FormatRX;
            }
            set
            {
                base.FormatRX = value;
            }
        }

        #endregion

        protected override bool TestValid(bool valid)
        {
            valid = base.TestValid(valid);
            return valid;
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
            components = new Container();
        }
    }
}
