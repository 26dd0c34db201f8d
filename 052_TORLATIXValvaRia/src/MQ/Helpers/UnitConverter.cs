/*
 * Process-wide singleton that converts length values into a template unit, metres by default.
 * SetFieldUnits supplies a per-field unit table and, optionally, the template unit under the key
 * "templateUnit". ToTemplateUnit looks up the field's unit, falls back to the template unit and
 * converts.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.MQ.Helpers
{
    public class UnitConverter
    {
        private static readonly UnitConverter _instance = new UnitConverter();
        private string _templateUnit;
        private Dictionary<string, string> _fieldUnit;

        public static UnitConverter Instance
        {
            get { return _instance; }
        }
        public string TemplateUnit { get { return _templateUnit; } }

        private UnitConverter()
        {
            _templateUnit = "m";
            _fieldUnit = new Dictionary<string, string>();
        }

        /// <summary>
        /// Keeps the caller's dictionary itself. If it has no templateUnit entry, the template unit
        /// set earlier (or "m") stays in force.
        /// </summary>
        public void SetFieldUnits(Dictionary<string, string> fieldUnits)
        {
            _fieldUnit = fieldUnits;
            foreach (var kvp in fieldUnits)
            {
                if (kvp.Key == "templateUnit")
                {
                    _templateUnit = kvp.Value;
                    break;
                }
            }
        }

        /// <summary>
        /// A field missing from the table is treated as already in the template unit, so its value
        /// comes back unchanged.
        /// </summary>
        public double ToTemplateUnit( double val, string field)
        {

            if (!_fieldUnit.TryGetValue(field, out var unit))
            {
                unit = _templateUnit;
            }
            return ConvertToTemplateUnit(val, unit);
        }

        /// <summary>
        /// Only "m" and "ft" templates convert. Any other template, or an unrecognised source unit,
        /// returns the value as it is. With template "m" and unit "mm", 2500 gives 2.5. With
        /// template "ft" and unit "in", 12 gives 12 * 0.083333 = 0.999996.
        /// </summary>
        private double ConvertToTemplateUnit(double val, string unit)
        {
            if (_templateUnit == "m")
            {
                if (unit == null || unit == _templateUnit)
                {
                    return val;
                }
                if (unit == "mm")
                    return val * 0.001;
                if (unit == "cm")
                    return val * 0.01;
                if (unit == "dm")
                    return val * 0.1;
                if (unit == "in" || unit == "inch")
                    return val * 0.0254;
                if (unit == "ft" || unit == "feet")
                    return val / 3.2808399;
            }
            else if (_templateUnit == "ft")
            {
                if (unit == null || unit == _templateUnit || unit == "feet")
                {
                    return val;
                }
                if (unit == "m")
                    return val * 3.2808399;
                if (unit == "mm")
                    return val * 0.00328084;
                if (unit == "cm")
                    return val * 0.0328084;
                if (unit == "dm")
                    return val * 0.328084;
                if (unit == "in" || unit == "inch")
                    return val * 0.083333;
            }
            return val;
        }

    }
}
