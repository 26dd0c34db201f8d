/*
 * A fixed dialog that edits three class values, A, B and C, each in its own coloured spin box.
 * Callers set and read the values in centimetres. The properties convert them to millimetres when
 * the current project unit is "m" and to inches otherwise, so the boxes always show the project's
 * display unit. The constructor sets IsMetric once, before any value can be set or read. In metric
 * mode the boxes are also switched to whole-number steps.
 */
using TORLATIX.Core;
using TORLATIX.Core.Units;
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    public partial class InclinationClassDialog : Form
    {
        //define name of the class for translation
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Inclination.UI.InclinationClassDialog";

        public Color ColorClassA
        {
            get { return this.valClassA.BackColor; }
            set { this.valClassA.BackColor = value; }
        }

        public Color ColorClassB
        {
            get { return this.valClassB.BackColor; }
            set { this.valClassB.BackColor = value; }
        }

        public Color ColorClassC
        {
            get { return this.valClassC.BackColor; }
            set { this.valClassC.BackColor = value; }
        }

        public double ValueClassA
        {
            get { return GetValue(valClassA); }
            set { ConvertValue(value, valClassA); }
        }

        public double ValueClassB
        {
            get { return GetValue(valClassB); }
            set { ConvertValue(value, valClassB); }
        }

        public double ValueClassC
        {
            get { return GetValue(valClassC); }
            set { ConvertValue(value, valClassC); }
        }

        /// <summary>
        /// Both ConvertValue and GetValue branch on this flag, so a value that is written and read
        /// back goes through the same unit pair in both directions.
        /// </summary>
        private bool IsMetric;

        /// <summary>
        /// convert from cm to inch or mm
        /// </summary>
        /// <param name="val"></param>
        private void ConvertValue(double val, NumericUpDown control)
        {
            // For example, 2.5 cm shows as 25 mm in metric mode. The NumericUpDown Value setter
            // throws when the result falls outside the box's Minimum of 0 or its designer Maximum
            // of 1000.
            if (IsMetric)
                control.Value = UnitConverter.Convert(Convert.ToDecimal(val), LengthUnit.Centimeter, LengthUnit.Millimeter);
            else
                control.Value = UnitConverter.Convert(Convert.ToDecimal(val), LengthUnit.Centimeter, LengthUnit.Inch);
        }

        private double GetValue(NumericUpDown control)
        {
            double value;

            // This reverses ConvertValue, so a box showing 25 mm reads back as 2.5 cm.
            if (IsMetric)
                value = (double)UnitConverter.Convert(control.Value, LengthUnit.Millimeter, LengthUnit.Centimeter);
            else
                value = (double)UnitConverter.Convert(control.Value, LengthUnit.Inch, LengthUnit.Centimeter);

            return value;
        }

        public InclinationClassDialog()
        {
            this.InitializeComponent();
            IsMetric = ValvaRia.WCProject.CurrentProject.ProjectUnit() == "m";

            this.Text = "VAV-P50/SW-P91 - " + Translation.Txt(CLASS_NAME, "Title", "Class Values");
            this.lblUnit.Text = Translation.Txt(CLASS_NAME, "Unit", "Unit: ") + (IsMetric ? "mm" : "in"); ;
            // Clearing the captions leaves each button showing only its image.
            this.buttonCancel.Text = string.Empty;
            this.buttonOK.Text = string.Empty;

            // Inch mode keeps the designer settings of one decimal place with a 0.1 step.
            if (IsMetric)
                HideDecimalPlaces();
        }

        private void HideDecimalPlaces()
        {
            this.valClassA.DecimalPlaces = 0;
            this.valClassA.Increment = decimal.One;
            this.valClassB.DecimalPlaces = 0;
            this.valClassB.Increment = decimal.One;
            this.valClassC.DecimalPlaces = 0;
            this.valClassC.Increment = decimal.One;
        }
    }
}
