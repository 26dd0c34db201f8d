using TORLATIX.ValvaRia.Template;
using TORLATIX.Core.Units;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Helpers
{
    public static  class UnitHelpers
    {
        /// <summary>
        /// A missing unit stays missing rather than falling back to a default.
        /// </summary>
        public static LengthUnit? FromTemplateUnit(TemplateUnits? unit)
        {
            if(unit.HasValue)
                return FromTemplateUnit(unit.Value);
            else
                return null;
        }

        public static LengthUnit? FromTemplateUnit(TemplateUnits unit)
        {
            switch (unit)
            {
                case TemplateUnits.CM:
                    return LengthUnit.Centimeter;
                case TemplateUnits.Decimeters:
                    return LengthUnit.Decimeter;
                case TemplateUnits.Feet:
                    return LengthUnit.Feet;
                case TemplateUnits.Inches:
                    return LengthUnit.Inch;

                case TemplateUnits.Yard:
                    return LengthUnit.Yard;
                case TemplateUnits.Meters:
                    return LengthUnit.Meter;
                case TemplateUnits.Millimeter:
                    return LengthUnit.Millimeter;
                case TemplateUnits.Decimilli:
                    return LengthUnit.Market_Inches;
                case TemplateUnits.Mikrometer:
                    return LengthUnit.Micrometre;




                // Unmapped template units give null, so callers must handle a missing length unit.
                default:
                    return null;
            }


        }





    }
}
