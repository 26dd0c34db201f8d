/*
 * Converts decimal lengths between units given either as enum values or as unit strings. The
 * static constructor fills a table of exact factors among inch, foot, yard and mile, and from mile
 * to millimeter and decimeter. Any other pair goes through meters using two factor tables.
 */
using System.ComponentModel;

namespace TORLATIX.Core.Units
{
    public class UnitConverter
    {
        static UnitConverter()
        {
            ConversionFactors = new ConversionFactorCollection();
            // Each Is call registers both directions, and each pair appears only once, since a
            // repeated pair would throw during type initialization.
            ConversionFactors.Add(LengthUnit.Feet).Is(12, LengthUnit.Inch)
                             .Add(LengthUnit.Yard).Is(36, LengthUnit.Inch)
                             .Add(LengthUnit.Mile).Is(63360, LengthUnit.Inch)

                             .Add(LengthUnit.Yard).Is(3, LengthUnit.Feet)
                             .Add(LengthUnit.Mile).Is(5280, LengthUnit.Feet)

                             .Add(LengthUnit.Mile).Is(1760, LengthUnit.Yard);

            ConversionFactors.Add(LengthUnit.Mile).Is(1609344, LengthUnit.Millimeter)
                             .Add(LengthUnit.Mile).Is(1609344M / 100, LengthUnit.Decimeter);
        }

        public static decimal Convert(decimal value, string sourceUnit, string targetUnit)
        {
            // LengthUnitHelpers.Parse matches unit strings case-insensitively and throws
            // InvalidOperationException for null or unknown text.
            return Convert(value, LengthUnitHelpers.Parse(sourceUnit), LengthUnitHelpers.Parse(targetUnit));
        }

        public static decimal Convert(decimal value, LengthUnit sourceUnit, string targetUnit)
        {
            return Convert(value, sourceUnit, LengthUnitHelpers.Parse(targetUnit));
        }

        public static decimal Convert(decimal value, string sourceUnit, LengthUnit targetUnit)
        {
            return Convert(value, LengthUnitHelpers.Parse(sourceUnit)  , targetUnit);
        }

        public static decimal Convert(decimal value, LengthUnit sourceUnit, LengthUnit targetUnit)
        {
            // Equal units return the value unchanged. A direct table factor is tried next, and it
            // is exact for the registered pairs.
            if (sourceUnit == targetUnit)
                return value;

            var direct = ConversionFactors.Convert(sourceUnit, targetUnit, value);
            if (direct.HasValue)
                return direct.Value;

            // Falls back through meters: 10 in is 10 × 0.0254 = 0.254 m, and times 100 gives 25.4
            // cm. The from-meter factors for feet, inch, yard and mile are rounded, so such
            // results can differ slightly from the exact ratio.
            var meters = GetToMeterConversionFactor(sourceUnit) * value;
            var target = GetFromMeterConversionFactor(targetUnit) * meters;
            return target;
        }

        public static decimal GetToMeterConversionFactor(LengthUnit unit)
        {
            switch (unit)
            {
                case LengthUnit.Kilometer: return 1000.0m;
                case LengthUnit.Meter: return 1.0m;
                case LengthUnit.Feet: return 0.3048m;
                case LengthUnit.Centimeter: return 0.1m / 10;
                case LengthUnit.Millimeter: return 0.1m / 100;
                case LengthUnit.Inch: return 0.3048m / 12;
                case LengthUnit.Decimeter: return 0.1m;
                case LengthUnit.Yard: return 0.3048m * 3;
                case LengthUnit.Mile: return 1609.344m;
                default: throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// Reciprocals of the to-meter factors: kilometer 0.001, millimeter 1000, decimeter 10. The
        /// imperial ones are given to a fixed number of decimals.
        /// </summary>
        public static decimal GetFromMeterConversionFactor(LengthUnit unit)
        {
            switch (unit)
            {
                case LengthUnit.Kilometer: return 0.1m / 100;
                case LengthUnit.Meter: return 1.0m;
                case LengthUnit.Feet: return 3.2808399m;
                case LengthUnit.Centimeter: return 100.0m;
                case LengthUnit.Millimeter: return 1m / (0.1m / 100);
                case LengthUnit.Inch: return 39.3700787m;
                case LengthUnit.Decimeter: return 1 / 0.1m;
                case LengthUnit.Yard: return 1.0936133m;
                case LengthUnit.Mile: return 0.000621371192m;
                default: throw new InvalidEnumArgumentException();
            }
        }

        private static ConversionFactorCollection ConversionFactors;
    }
}
