/*
 * Restricts the numeric text box to whole numbers by pattern alone, keeping the inherited min, max
 * and step checks.
 */
using System.ComponentModel;

namespace TORLATIX.ValvaRia.WinFormsControls
{
    public class TextBoxValidateInteger : TextBoxValidateNumeric
    {
        private IContainer components;

        public TextBoxValidateInteger()
            : base()
        {
            InitializeComponent();
            // This assignment goes through the numeric FormatRX setter, but the pattern has no
            // dot, so the decimal-separator swap leaves it unchanged. setPrecision also has no
            // fraction group to alter here.
            FormatRX = @"^(\-)?\d+$";
        }

        #region FormatRX
        [DefaultValue(@"^(\-)?\d+$")]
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
