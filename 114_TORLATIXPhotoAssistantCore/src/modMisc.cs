/*
 * Gathers the enumerations shared by the core library in one static class; two of them give second
 * names to existing members, so both spellings resolve to the same value.
 */
using System.Linq;
using System.Security;
using Microsoft.Win32;

namespace TORLATIX.PhotoAssistant.Core
{
    /// <summary>
    /// Contains only nested enums, so callers write modMisc.enmMeasureMode and so on.
    /// </summary>
    public static class modMisc
    {

        public enum enmAppStarter
        {
            UNKNOWN,   // ambiguous condition
            VALVARIA,   // started from ValvaRia
            VALVARIA_VIEWER,   // started from ValvaRia Viewer
            STANDALONE   // started as standalone app
        }

        public enum enmImgAction
        {
            None,
            Pan,
            Rotate,
            Scale
        }


        public enum enmMeasureMode
        {
            None,
            PipeSurface,
            CrossSection,
            Waterlevel,
            CrackLength,
            PipeDeform,
            // the names the software OSD's measuring assistant uses
            MeasurePipeSurface = PipeSurface,
            MeasureCrossSection = CrossSection,
            MeasureWaterlevel = Waterlevel,
            MeasureCrackLength = CrackLength,
            MeasureDeformation = PipeDeform
        }


        public enum enmMeasureType
        {
            None,
            DistanceMM,
            AreaMM2,
            WaterlevelPC, 
            DeformPC,
            BendAngleDEG,
            LateralAngleDEG
        }

        public enum enmRequest
        {
            /// <summary>
            /// Unknown is 0, the value of an unset field.
            /// </summary>
            Unknown,
            BendAngle_DEG,
            LateralAngle_DEG,
            WaterLevel_PC,
            Distance_MM,
            CrossSectDistance_MM,
            CrossSectArea_MM2,
            DeformationAreaLoss_PC,
            JointDisplaced_DEG
               
        }

        public enum enmViewType
        {
            /// <summary>
            /// Pipe is 0 and so the default; this enum has no None member.
            /// </summary>
            Pipe,
            Lateral,
            Bend,
            Joint
        }


        public enum enmViewStyle
        {
            None,
            Min,
            Max,
            // the names the software OSD's measuring assistant uses
            Minimal = Min,
            Maximal = Max
        }

    }
}
