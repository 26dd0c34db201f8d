/*
 * Specializes the validating text box for year-month-day text. The pattern requires four year
 * digits and a one- or two-digit month and day, separated by hyphens. TestValid then rejects years
 * below 1900, months outside 1 to 12 and days outside 1 to 31.
 */
using System;
using System.ComponentModel;

namespace TORLATIX.ValvaRia.WinFormsControls
{
    public class TextBoxValidateDate : TextBoxValidate
    {
        private IContainer components;

        public TextBoxValidateDate() : base()
        {
            InitializeComponent();
            FormatRX = @"^\d{4}\-\d{1,2}-\d{1,2}$";

        }

        #region FormatRX
        [DefaultValue(@"^\d{4}\-\d{1,2}-\d{1,2}$")]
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
            // test ranges: month =01-12, day=01-31
            string[] tmpValues = Text.Split(new char[] { '-' });
            // Splitting on '-' yields exactly three digit groups because TestValid is only reached
            // after the pattern matched, so every index and int.Parse call has a valid input.
            int[] values = new int[3] { int.Parse(tmpValues[0]), int.Parse(tmpValues[1]), int.Parse(tmpValues[2]) };
            if (values[0] < 1900 || values[1] < 1 || values[1] > 12 || values[2] < 1 || values[2] > 31)
            {
                valid = false;
            }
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

        /// <summary>
        /// Only a container is created here; the error provider comes from the base constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
