using System;

namespace TORLATIX.PhotoAssistant
{
    public sealed class modMisc
    { 

        #region "ENUMS"
        /// <summary>
        /// The first member is zero and is the default for an unset field. Unset values therefore
        /// read as UNKNOWN, not a real starter.
        /// </summary>
        internal enum enmAppStarter
        {
            UNKNOWN,            // String-Parameter unbekannt 
            VALVARIA,             // String-Parameter ist gleich "ValvaRia"         -> via CLC
            VALVARIA_VIEWER,      // String-Parameter ist gleich "ValvaRiaViewer"   -> via CLC
            STANDALONE          // kein String-Parameter -> Photo-App als alleinstehendes Programm
        }
        internal enum enmRequest
        {
            /// <summary>
            /// Zero and default, so an unset request reads as Unknown.
            /// </summary>
            Unknown,
            BendAngle_DEG,
            LateralAngle_DEG,
            WaterLevel_PC,
            Distance_MM,
            CrossSectDistance_MM,
            CrossSectArea_MM2,
            DeformationAreaLoss_PC,
            JointDisplaced_DEG,
        }

        public enum enmViewType
        {
            /// <summary>
            /// Values are fixed explicitly, so any int cast to or from this enum depends on them.
            /// Renumbering changes what stored or passed numbers mean.
            /// </summary>
            Pipe = 0,
            Lateral = 1,
            Bend = 2,
            Joint = 3,
        }

        public enum enmViewStyle
        {
            None,
            Min,
            Max,
        }

        public enum enmMeasureMode
        {
            /// <summary>
            /// Zero and default, so an unset mode measures nothing.
            /// </summary>
            None,
            PipeSurface,
            CrossSection,
            Waterlevel,
            CrackLength,
            PipeDeform,
        }

        public enum enmMeasureType
        {
            /// <summary>
            /// The first member is zero, so an unset type is None.
            /// </summary>
            None,               // kein Messtyp aktiv
            DistanceMM,         // Distanz 2D in Millimetern (zb. Lateral-Länge, Rissbreite, Rissspitze zur Rohrachse)
            AreaMM2,            // Fläche 2D in Quadrat-Millimetern (zb. Rohr-Öffnung, Querschnittsfläche, Rissbreite, Absperrfläche)
            WaterlevelPC,       // Wasserstand in Prozent
            DeformPC,           // Deformation in Prozent
            BendAngleDEG,       // Winkel im Grad '360'; aktuell Abweichungswinkel Bend zur Sensorachse
            LateralAngleDEG,    // Sattelwinkel des Lateral
        }

        internal enum enmImgAction
        {
            /// <summary>
            /// Zero and default, so no image action is active until one is set.
            /// </summary>
            None,
            Pan,
            Rotate,
            Scale,
        }
        #endregion
    }
}
