namespace TORLATIX.Core
{
    /// <summary>
    /// Older name of the unit conversions (UCLib, the fuller class), used by the photo assistant,
    /// scan and viewer parts. The unit names map onto UCLib.enmMeasureUnit (metric or feet/inch).
    /// </summary>
    public partial class clsUC : UCLib
    {
        public new enum enmMeasureUnit
        {
            British = UCLib.enmMeasureUnit.feet,
            English = UCLib.enmMeasureUnit.feet,
            Feet = UCLib.enmMeasureUnit.feet,
            Foot = UCLib.enmMeasureUnit.feet,
            Imperial = UCLib.enmMeasureUnit.feet,
            ImperialUnit = UCLib.enmMeasureUnit.feet,
            Inch = UCLib.enmMeasureUnit.feet,
            METRIC = UCLib.enmMeasureUnit.meter,
            MM = UCLib.enmMeasureUnit.meter,
            MM_UNIT = UCLib.enmMeasureUnit.meter,
            Meter = UCLib.enmMeasureUnit.meter,
            Metric = UCLib.enmMeasureUnit.meter,
            Millimeter = UCLib.enmMeasureUnit.meter,
            NON_METRIC = UCLib.enmMeasureUnit.feet,
            SIUnit = UCLib.enmMeasureUnit.meter,
            eFt = UCLib.enmMeasureUnit.feet,
            eMeters = UCLib.enmMeasureUnit.meter,
            ft = UCLib.enmMeasureUnit.feet,
            m = UCLib.enmMeasureUnit.meter,
            muFeet = UCLib.enmMeasureUnit.feet,
            muImperial = UCLib.enmMeasureUnit.feet,
            muMetric = UCLib.enmMeasureUnit.meter,
            mu_ft = UCLib.enmMeasureUnit.feet,
            mu_m = UCLib.enmMeasureUnit.meter,
        }

        public static double ftTomm(double ft) => ftTom(ft) * 1000.0;

        public static string LenStr(float lengthMM, enmMeasureUnit unit, bool bigUnits, bool withUnit, bool forceMM)
            => UCLib.LenStr(lengthMM, (UCLib.enmMeasureUnit)unit, bigUnits, withUnit, forceMM);

        public static string LenStr(float lengthMM, enmMeasureUnit unit) => UCLib.LenStr(lengthMM, (UCLib.enmMeasureUnit)unit);

        public static string AreaStr(float areaMM2, enmMeasureUnit unit) => UCLib.AreaStr(areaMM2, (UCLib.enmMeasureUnit)unit);
    }
}
