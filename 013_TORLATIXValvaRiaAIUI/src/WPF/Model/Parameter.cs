/*
 * Turns one SDK IParameter into display text for the parameter list: the caption and unit come
 * from Translator, and the value is formatted from the parameter's runtime value. Diameters are
 * converted to the unit set in UnitHelper and shown with three decimals.
 */
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.UI.Helpers;
using TORLATIX.ValvaRia.AI.UI.WPF.XAMLHelpers;

namespace TORLATIX.ValvaRia.AI.UI.WPF.Model
{
    public class Parameter
    {
        /// <summary>
        /// All three setters read the same IParameter; the properties are fixed after construction.
        /// </summary>
        public Parameter(IParameter p)
        {
            SetName(p);
            SetUnit(p);
            SetValue(p);
        }

        public string Name { get; private set; }
        public string Unit { get; private set; }
        public string Value { get; private set; }

        private void SetName(IParameter p)
        {
            this.Name = Translator.GetParameterCaption(p.Type);
        }

        private void SetUnit(IParameter p)
        {
            this.Unit = Translator.GetParameterUnit(p.Type);
        }

        private void SetValue(IParameter p)
        {
            // Value() is held as dynamic, so the float cast below is resolved at run time from
            // whatever type it returns.
            dynamic id = p.Value();

            // Only diameters are converted, with F3 giving three decimals, e.g. a converted 12.5
            // shows as "12.500".
            if (p.Type == PARAMETER_TYPE.DIAMETER)
            {
                switch (UnitHelper.GetUnit())
                {
                    case UnitHelper.ContextUnitType.METER:
                        this.Value = $"{UnitHelper.ConvertMToMM((float)id):F3}";
                        break;

                    case UnitHelper.ContextUnitType.FEET:
                        this.Value = $"{UnitHelper.ConvertMToInch((float)id):F3}";
                        break;

                    // For a unit other than METER or FEET, Value is never assigned and stays null.
                    default:
                        break;
                }
            }
            else
            {
                // Every other type shows the runtime value's own string form, with no unit
                // conversion or rounding.
                this.Value = $"{ "" + id}";
            }
        }

    }
}
