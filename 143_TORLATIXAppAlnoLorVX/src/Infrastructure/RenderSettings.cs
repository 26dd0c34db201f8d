using System;
using System.Drawing;
using devDept.Geometry;
using TORLATIX.App.AlnoLor.VX.Features.Scene;

namespace TORLATIX.App.AlnoLor.VX.Infrastructure
{
    /// <summary>
    /// Describes fixed values that help in pipe rendering.
    /// A singleton.
    /// </summary>
    internal class RenderSettings
    {
        /// <summary>
        /// Triggered when the origin transformation has changed.
        /// Objects rendered have to get updated as this is global transformation.
        /// </summary>
        public event EventHandler TranslationChanged;

        /// <summary>
        /// The _instance.
        /// </summary>
        private static readonly RenderSettings _instance = new RenderSettings();

        /// <summary>
        /// An single instance of this object.
        /// </summary>
        public static RenderSettings Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Private constructor.
        /// </summary>
        private RenderSettings()
        {
        }

        /// <summary>
        /// Value containing actual coordinate translation value.
        /// </summary>
        private Vector3D _translation = new Vector3D(0, 0);

        /// <summary>
        /// Actual coordinates transformation value.
        /// </summary>
        public Vector3D Translation
        {
            get
            {
                // This offset is added to every rendered entity and label so large map coordinates
                // are shifted near the origin.
                return _translation;
            }

            set
            {
                // Setting an equal value raises no event, so handlers do not re-render needlessly.
                if (_translation != value)
                {
                    _translation = value;
                    TranslationChanged?.Invoke(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Rendering draw settings. Describes how something gets rendered.
        /// </summary>
        public Settings3D DrawSettings { get; set; }

        /// <summary>
        /// Height of plane. It is calculated before rendering.
        /// </summary>
        public double PlanHeight { get; set; }

        /// <summary>
        /// Stores the state of layer visibility. Affects rendering.
        /// </summary>
        public LayersVisibility LayersVisibility { get; set; }

        /// <summary>
        /// Text syte to be used with approximately always visible text.
        /// </summary>
        public string TextStyle3D { get; internal set; }

        /// <summary>
        /// Color used for 3D laterals.
        /// </summary>
        public Color LateralColor { get; internal set; }

        /// <summary>
        /// Color of lateral connection meshes at observations.
        /// </summary>
        public Color LateralObservationColor { get; internal set; }

        /// <summary>
        /// Font used for labels.
        /// </summary>
        public Font LabelFont { get; set; } = new Font("Tahoma", 8.25f);

        /// <summary>
        /// Offset of the label text from its anchor point, used by all observation labels.
        /// </summary>
        public Vector2D LabelLeaderOffset { get; set; } = new Vector2D(0, 30);

        /// <summary>
        /// Text height for ground labels, in drawing units.
        /// </summary>
        public double GroundTextHeight { get; internal set; } = 0.2;

        /// <summary>
        /// Scaling factor for 3D flow cones
        /// </summary>
        public int ScaleCone { get; internal set; } = 3;
    }
}
