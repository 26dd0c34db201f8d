/*
 * Extension methods on MeasurementType that classify a value and map legacy flag combinations to a
 * single current type. A zero value counts as neither confident nor old.
 */
using TORLATIX.ValvaRia.MQData;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

public static class EnumExtensions
{
    public static bool IsConfident(this MeasurementType current) => current != 0 && current != MeasurementType.Observations;

    public static bool IsOldCode(this MeasurementType current)
    {
        if (current == 0) return false;

        var code = (int)current;
        // Example: a code of 3 has both low bits set and counts as old. Manual is exempt only from
        // the 0x4 test, not from the other two.
        return code > 256 || (code & 0x3) == 0x3 || (current != MeasurementType.Manual && (code & 0x4) == 0x4);
    }

    public static MeasurementType ConvertFromOldCode(this MeasurementType current)
    {
        if (current == MeasurementType.Observations) return MeasurementType.Observations;

        if (current == (MeasurementType.Observations | MeasurementType.Unknown)) return MeasurementType.Observations;

        if (current == MeasurementType.CAD) return MeasurementType.CAD;

        if (current == (MeasurementType.Observations | MeasurementType.CAD)) return MeasurementType.GPS;

        if (current == MeasurementType.Manual) return MeasurementType.Manual;

        if (current == (MeasurementType.Manual | MeasurementType.Unknown)) return MeasurementType.Manual;

        if (current == (MeasurementType.Observations | MeasurementType.Manual)) return MeasurementType.GIS;

        // Exact combinations are matched first, so only unmatched values reach this superset test.
        // Any value matched by no test is returned unchanged.
        if ((current & (MeasurementType.Observations | MeasurementType.CAD | MeasurementType.GPS)) == (MeasurementType.Observations | MeasurementType.CAD | MeasurementType.GPS) ||
            (current & (MeasurementType.Manual | MeasurementType.GPS)) == (MeasurementType.Manual | MeasurementType.GPS))
        {
            return MeasurementType.Geosensor;
        }

        return current;
    }
}
