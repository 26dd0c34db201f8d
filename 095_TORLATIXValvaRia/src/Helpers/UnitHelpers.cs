/*
 * Converts template length units into Core LengthUnit values. The nullable overload passes null
 * straight through, and the other overload returns null for any member it does not map.
 */
using TORLATIX.ValvaRia.Template;
using TORLATIX.Core.Units;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Helpers
{
    public static  class UnitHelpers
    {
        public static LengthUnit? FromTemplateUnit(TemplateUnits? unit)
        {
            // A missing unit gives null without reaching the switch.
            if(unit.HasValue)
                return FromTemplateUnit(unit.Value);
            else
                return null;
        }

        public static LengthUnit? FromTemplateUnit(TemplateUnits unit)
        {
            switch (unit)
            {
                case TemplateUnits.cm:
                    return LengthUnit.Centimeter;
                case TemplateUnits.dm:
                    return LengthUnit.Decimeter;
                case TemplateUnits.ft:
                    return LengthUnit.Feet;
                case TemplateUnits.inch:
                    return LengthUnit.Inch;

                case TemplateUnits.yard:
                    return LengthUnit.Yard;
                case TemplateUnits.m:
                    return LengthUnit.Meter;
                case TemplateUnits.mm:
                    return LengthUnit.Millimeter;
                // Tenths of a millimetre and micrometres are units of another version: neither the
                // templates nor Core's lengths have them here.




                default:
                    // Any value without a case, including an undefined numeric enum value, returns
                    // null instead of throwing.
                    return null;
            }


        }





    }
}
