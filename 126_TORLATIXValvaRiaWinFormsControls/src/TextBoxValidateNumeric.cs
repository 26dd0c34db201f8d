/*
 * Validates decimal numbers typed into the text box. The pattern allows an optional minus, digits,
 * and an optional separator with optional fraction digits; the dot is swapped for the current
 * culture's separator. After a match, TestValid parses the text and applies the minimum, maximum
 * and step rules through IsAllowedValue. Setting MinValue or MaxValue also switches its check on,
 * so setting a bound alone is enough to enforce it.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace TORLATIX.ValvaRia.WinFormsControls
{
    public class TextBoxValidateNumeric : TextBoxValidate
    {
        private bool m_minValueCheck;
        private double m_minValue;
        private double m_steps;

        private bool m_maxValueCheck;
        private double m_maxValue;

        private IContainer components;

        public TextBoxValidateNumeric()
            : base()
        {
            InitializeComponent();
            FormatRX = @"^(\-)?\d+(\.(\d+)?)?$";
        }

        #region FormatRX
        [DefaultValue(@"^(\-)?\d+(\.(\d+)?)?$")]
        public override string FormatRX
        {
            get
            {
                return base.FormatRX;
            }
            set
            {
                base.FormatRX = value;
                // With a comma separator every '.' in the pattern becomes ',', so the escaped \.
                // turns into \, which matches a literal comma.
                string decSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                if (decSep != ".")
                    base.FormatRX = base.FormatRX.Replace(".", decSep);
            }
        }

        /// <summary>
        /// Narrows the fraction group: with 2 places the default pattern becomes
        /// ^(\-)?\d+(\.(\d{1,2})?)?$. Values below 1 are ignored, and a second call finds no (\d+)
        /// left and changes nothing. It writes base.FormatRX, so the separator swap is not
        /// repeated.
        /// </summary>
        public void setPrecision(int numPlaces)
        {
            if (numPlaces < 1)
                return;
            base.FormatRX = base.FormatRX.Replace(@"(\d+)", @"(\d{1," + numPlaces + @"})");

        }

        #endregion

        #region MinValue
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Check for a minimal value")]
        public bool MinValueCheck
        {
            get
            {
                return m_minValueCheck;
            }
            set
            {
                m_minValueCheck = value;
            }
        }

        [DefaultValue(0d)]
        [Description("Minimal value")]
        public double MinValue
        {
            get
            {
                return m_minValue;
            }
            set
            {
                m_minValue = value;
                m_minValueCheck = true;
            }
        }
        #endregion

        #region Step
        [DefaultValue(0d)]
        [Description("Steps")]
        public double Steps
        {
            get
            {
                return m_steps;
            }
            set
            {
                m_steps = value;
            }
        }
        #endregion

        /// <summary>
        /// Assigning through the properties turns both MinValueCheck and MaxValueCheck on.
        /// </summary>
        public void SetValueRestrictions(decimal minValue, decimal maxValue, decimal steps)
        {
            MinValue = (double)minValue;
            MaxValue = (double)maxValue;
            Steps = (double)steps;
        }

        /// <summary>
        /// Clamps doubles outside the decimal range so huge values don't overflow the cast, e.g. a
        /// MaxValue of double.MaxValue becomes decimal.MaxValue.
        /// </summary>
        private decimal GetDecimalValue(double value)
        {
            if (value < (double)-decimal.MaxValue)
            {
                return decimal.MinValue;
            }
            if (value > (double)decimal.MaxValue)
            {
                return decimal.MaxValue;
            }
            return (decimal)value;
        }

        public bool IsAllowedValue(decimal value)
        {
            decimal step = GetDecimalValue(Steps);
            decimal maxval = GetDecimalValue(MaxValue);
            decimal minvaltmp = GetDecimalValue(MinValue);

            // A maximum not above the minimum, such as both left at 0, is treated as no upper
            // limit here.
            if (maxval <= minvaltmp)
                maxval = Decimal.MaxValue;
            if ((m_minValueCheck && value < minvaltmp) ||
                (m_maxValueCheck && value > maxval))
                return false;
            // Steps of 0 or less disable the step rule.
            if (step <= 0)
                return true;
            // Steps count from MinValue even when its check is off: with MinValue 1 and Steps 0.5,
            // 2.5 gives 1.5 % 0.5 = 0 and passes, while 2.3 leaves 0.3 and fails.
            return (value - minvaltmp) % step == 0;
        }

        #region MaxValue
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Check for a maximum value")]
        public bool MaxValueCheck
        {
            get
            {
                return m_maxValueCheck;
            }
            set
            {
                m_maxValueCheck = value;
            }
        }

        [DefaultValue(0d)]
        [Description("Maximum value")]
        public double MaxValue
        {
            get
            {
                return m_maxValue;
            }
            set
            {
                m_maxValue = value;
                m_maxValueCheck = true;
            }
        }
        #endregion

        protected override bool TestValid(bool valid)
        {
            valid = base.TestValid(valid);
            decimal temp;
            // A failed parse leaves temp at 0, so the rules below then judge zero; parsing uses
            // the current culture, the same culture whose separator was put into the pattern.
            decimal.TryParse(Text, out temp);
            if (!IsAllowedValue(temp))
            {
                // value is not one of the allowed values
                valid = false;
            }
            // These repeat the bound checks on the raw fields, so unlike IsAllowedValue, a maximum
            // at or below the minimum still rejects larger values when MaxValueCheck is on.
            if (m_minValueCheck)
            {
                if (temp < (decimal)m_minValue)
                {
                    valid = false;
                }
            }
            if (m_maxValueCheck)
            {
                if (temp > (decimal)m_maxValue)
                {
                    valid = false;
                }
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

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
