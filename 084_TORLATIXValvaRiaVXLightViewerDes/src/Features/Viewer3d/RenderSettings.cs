/*
 * Holds process-wide rendering settings in one eagerly created instance that the renderers read
 * when they build geometry. Because the translation is baked into meshes and labels as they are
 * built, items built before a Translation change keep the old offset.
 */
using System;
using System.Drawing;
using devDept.Geometry;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d
{
    /// <summary>
    /// Renderleshez hasznalatos beallitasok
    /// </summary>
    class RenderSettings
    {
        public event EventHandler TranslationChanged;
        /// <summary>
        /// Created during static initialization; the private constructor means Instance is the only
        /// object of this type.
        /// </summary>
        static readonly RenderSettings _instance = new RenderSettings();

        public static RenderSettings Instance { get => _instance; }

        private RenderSettings()
        {
        }

        Vector3D _translation = new Vector3D(0, 0);
        /// <summary>
        /// TranslationChanged fires only when the new value differs from the current one, so
        /// assigning the same vector raises no event.
        /// </summary>
        public Vector3D Translation
        {
            get => _translation;
            set
            {
                if (_translation != value)
                {
                    _translation = value;
                    TranslationChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        public Font LabelFont { get; set; } = new Font("Tahoma", 8.25f);

        /// <summary>
        /// All node, section and observation labels use this leader offset.
        /// </summary>
        public Vector2D LabelLeaderOffset { get; set; } = new Vector2D(0, 30);
        public double PlanHeight { get; set; }
        /// <summary>
        /// LateralColor colors both the meshes and the labels of non-section items, while
        /// SectionColor is used only for section labels.
        /// </summary>
        public Color LateralColor { get; set; } = Color.YellowGreen;
        public Color SectionColor { get; set; } = Color.Green;
        /// <summary>
        /// Node labels are semi-transparent black, with an alpha of 150.
        /// </summary>
        public Color NodeColor { get; set; } = Color.FromArgb(150, 0, 0, 0);
        public Color LabelBackground { get; set; } = Color.FromArgb(200, 255, 255, 255);
        public Color ObservationColor { get; set; } = Color.FromArgb(255, 0, 0);
    }
}
