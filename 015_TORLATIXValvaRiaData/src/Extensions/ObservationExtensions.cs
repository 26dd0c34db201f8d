/*
 * Classifies an observation's continuous-defect code: "1" marks a start, "9" marks an end, and any
 * other non-empty value marks a change. A null observation or an empty code matches none of the
 * three.
 */
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.Extensions
{
    public static class ObservationExtensions
    {
        public static bool IsContinuousDefectStart(this IObservation observation)
        {
            return observation?.OBS_CD_Code2 == "1";
        }

        public static bool IsContinuousDefectChange(this IObservation observation)
        {
            return !string.IsNullOrEmpty(observation?.OBS_CD_Code2) 
                   && !observation.IsContinuousDefectStart() 
                   && !observation.IsContinuousDefectEnd();
        }

        public static bool IsContinuousDefectEnd(this IObservation observation)
        {
            return observation?.OBS_CD_Code2 == "9";
        }
    }
}
