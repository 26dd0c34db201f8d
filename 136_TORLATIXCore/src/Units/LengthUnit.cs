using System.Collections.Generic;

namespace TORLATIX.Core.Units
{
#if LENGTHUNIT_ENUM_1 // second copy: the LengthUnit enum is built from LengthUnit.Enum.cs
    // https://ucum.org/ucum.html
    public enum LengthUnit
    {
        Kilometer,
        Meter,
        Feet,
        Centimeter,
        Millimeter,
        Inch,
        Decimeter,
        Yard,
        Mile
    }

#endif

    public static class LengthUnitHelpers
    {
        /// <summary>The unit taken where none is given (as TryParse answers for no text).</summary>
        public static LengthUnit DefaultLengthUnit => LengthUnit.Meter;

        private static Dictionary<string, LengthUnit> StringToUnitDictionary = new Dictionary<string, LengthUnit>
        {
            { "km", LengthUnit.Kilometer },
            { "m", LengthUnit.Meter },
            { "ft", LengthUnit.Feet },
            { "feet", LengthUnit.Feet },
            { "in", LengthUnit.Inch },
            { "inch", LengthUnit.Inch },
            { "cm", LengthUnit.Centimeter },
            { "mm", LengthUnit.Millimeter },
            { "dm", LengthUnit.Decimeter },
            { "yd", LengthUnit.Yard },
            { "mi", LengthUnit.Mile }
        };

        public static bool TryParse(string vxUnitString, out LengthUnit unit)
        {
            if(vxUnitString == null)
            {
                unit = LengthUnit.Meter;
                return false;
            }
                

            var success = StringToUnitDictionary.TryGetValue(vxUnitString.ToLower(), out unit);
            if (!success)
                return false;

            return true;
        }

        public static LengthUnit? ParseOrNull(string vxStringUnit)
        {
            if (!TryParse(vxStringUnit, out var parsed))
                return null;

            return parsed;
        }

        public static LengthUnit Parse(string vxStringUnit)
        {
            if (!TryParse(vxStringUnit, out var parsed))
                throw new System.InvalidOperationException($"Failed to parse unit string: '{vxStringUnit}'");

            return parsed;
        }
    }

}
