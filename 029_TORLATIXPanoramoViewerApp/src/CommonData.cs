/*
 * Process-wide static state: the project measure unit, plus a section/node flag that decides which
 * of the two observation list file names is returned.
 */
using TORLATIX.Core;

namespace TORLATIX.PanoramoViewerApp
{
    internal static class CommonData
    {

        private const string SecObservationListFile = "SecObservations.txt";
        private const string NodObservationListFile = "NodObservations.txt";

        internal static clsUC.enmMeasureUnit ProjectUnit;
        
        internal static string GetObservationListFileName => IsSection ? SecObservationListFile : NodObservationListFile;
        
        internal static bool IsSection = true;
    }
}
