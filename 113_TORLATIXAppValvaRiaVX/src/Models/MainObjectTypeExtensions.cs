/*
 * Checks that a lateral flag agrees with a main object type: it returns true when both say lateral
 * or both say not lateral.
 */
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    internal static class MainObjectTypeExtensions
    {
        public static bool VerifyCompatibility(this MainObjectType mainObjectType, bool objectIsLateral)
        {
            var objectTypeIsLateral = mainObjectType == MainObjectType.Lateral;

            return objectIsLateral == objectTypeIsLateral;
        }
    }
}
