using System.Drawing;
using TORLATIX.Core;

namespace TORLATIX.PhotoAssistant.Core
{
    /// <summary>Preferences of the photo assistant that the preferences dialog edits: pipe diameter, colours, unit and camera field of view.</summary>
    public partial class clsPrefs
    {
        public int pipeDiameterMM;
        public Color colBackground;
        public Color colCylinder1;
        public Color colCylinder2;
        public Color colMeasures;
        public Color colHour;
        public Color colCamHeight;
        public clsUC.enmMeasureUnit unit;
        /// <summary>Vertical field of view of the camera in degrees, and the distance and height it was measured from.</summary>
        public float fovYDEG;
        public float fovYDistMM;
        public float fovYHeightMM;

        public clsPrefs()
        {
        }

        /// <summary>Copy, so the dialog edits a working copy and writes back only on OK.</summary>
        public clsPrefs(clsPrefs other)
        {
            pipeDiameterMM = other.pipeDiameterMM;
            colBackground = other.colBackground;
            colCylinder1 = other.colCylinder1;
            colCylinder2 = other.colCylinder2;
            colMeasures = other.colMeasures;
            colHour = other.colHour;
            colCamHeight = other.colCamHeight;
            unit = other.unit;
            fovYDEG = other.fovYDEG;
            fovYDistMM = other.fovYDistMM;
            fovYHeightMM = other.fovYHeightMM;
        }
    }
}
