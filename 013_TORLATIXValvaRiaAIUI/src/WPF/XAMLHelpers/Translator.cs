/*
 * Maps SDK parameter types to the captions and unit labels shown in the parameter list. Captions
 * are looked up in Core.Translation under this class name with an English fallback; unit labels
 * are fixed strings, and the diameter label follows the global unit held by UnitHelper.
 */
using TORLATIX.ValvaRia.AI.SDK.Models;
using TORLATIX.ValvaRia.AI.UI.Helpers;

namespace TORLATIX.ValvaRia.AI.UI.WPF.XAMLHelpers
{
    public class Translator
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.AI.UI.WPF.XAMLHelpers.Translator";

        /// <summary>
        /// Each listed type has its own translation key; any other type gets the literal "UNKNOWN",
        /// which is not translated.
        /// </summary>
        public static string GetParameterCaption(PARAMETER_TYPE type)
        {
            switch (type)
            {
                case PARAMETER_TYPE.AREALOSS:
                    return Core.Translation.Txt(CLASS_NAME, "AreaLossCaption", "Area loss");

                case PARAMETER_TYPE.CLOCK:
                    return Core.Translation.Txt(CLASS_NAME, "ClockCaption", "Clock");

                case PARAMETER_TYPE.CLOCK_FROM:
                    return Core.Translation.Txt(CLASS_NAME, "ClockFromCaption", "Clock from");

                case PARAMETER_TYPE.CLOCK_TO:
                    return Core.Translation.Txt(CLASS_NAME, "ClockToCaption", "Clock to");

                case PARAMETER_TYPE.DIAMETER:
                    return Core.Translation.Txt(CLASS_NAME, "DiameterCaption", "Diameter");

                case PARAMETER_TYPE.LEVEL:
                    return Core.Translation.Txt(CLASS_NAME, "WaterLevelCaption", "Water level");

                case PARAMETER_TYPE.DEFORMATION_PERCENTAGE:
                    return Core.Translation.Txt(CLASS_NAME, "DeformationCaption", "Deformation percentage");

                case PARAMETER_TYPE.BEND_ANGLE:
                    return Core.Translation.Txt(CLASS_NAME, "BendAngleCaption", "Bend angle");

                case PARAMETER_TYPE.BEND_CLOCK:
                    return Core.Translation.Txt(CLASS_NAME, "BendAngleClock", "Bend clock");

                default:
                    return "UNKNOWN";
            }
        }

        /// <summary>
        /// Unit labels are returned as-is and never translated.
        /// </summary>
        public static string GetParameterUnit(PARAMETER_TYPE type)
        {
            switch (type)
            {
                case PARAMETER_TYPE.LEVEL:
                // Water level, area loss and deformation share the percent label.
                case PARAMETER_TYPE.AREALOSS:
                case PARAMETER_TYPE.DEFORMATION_PERCENTAGE:
                    return $"%";

                case PARAMETER_TYPE.DIAMETER:

                    // METER gives "mm"; FEET and any other unit give "inch".
                    switch (UnitHelper.GetUnit())
                    {
                        case UnitHelper.ContextUnitType.METER:
                            return $"mm";

                        default:
                            return $"inch";
                    }
            }

            // Clock, clock range, bend angle, bend clock and unlisted types have no unit and show
            // an empty string.
            return string.Empty;
        }
    }
}
