/*
 * Members take implicit values from Feet as 0 to Yard as 8.
 */
namespace TORLATIX.Core.Units
{
    public enum LengthUnit
    {
        Feet,
        Inch,
        Meter,
        Millimeter,
        Decimeter,
        Centimeter,
        Kilometer,
        Mile,
        Yard
    }
}
