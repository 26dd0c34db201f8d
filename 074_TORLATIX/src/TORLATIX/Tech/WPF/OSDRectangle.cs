using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using static TORLATIX.Core.clsLogging;
using static TORLATIX.Core.clsCore;

namespace TORLATIX.Tech.WPF
{
    /// <summary>
    /// an rectangle object for adding to layout
    /// </summary>
    public class OSDRectangle : WPFOSDObject
    {
        /// <summary>
        /// Prefix of the config section name, so it must stay stable or saved layouts no longer
        /// load.
        /// </summary>
        private const string CLASS_NAME = nameof(OSDRectangle);     // for debugging

        #region fields

        /// <summary>
        /// The filled rectangle, drawn above the wider outline rectangle so the outline shows as a
        /// rim around it.
        /// </summary>
        private Rectangle m_Rect1;
        private Rectangle m_Rect1Outline;
        /// <summary>
        /// Separate rotations for shape and outline, because each turns about the centre of its own
        /// size.
        /// </summary>
        private RotateTransform m_Rotate;
        private RotateTransform m_RotateOutline;

        #endregion fields

        #region constructor

        /// <summary>
        /// constructor for OSD rectangle
        /// </summary>
        /// <param name="name">object name</param>
        public OSDRectangle(string name) : base(name)
        {
            CreateObject();
        }
        #endregion constructor

        #region properties

        /// <summary>
        /// check if property is supported
        /// </summary>
        /// <param name="propID">requested property</param>
        public override bool CheckProperty(OSDProp propID)
        {
            // Size, outline, stroke and rotation are handled here; every other property is left to
            // the base class.
            switch (propID)
            {
                case OSDProp.Size:          // no boundaries - it will be set when first called
                case OSDProp.Outlined:          // defautl
                case OSDProp.StrokeThickness:
                case OSDProp.Rotate:
                    return true;
            }

            return base.CheckProperty(propID);
        }

        /// <summary>
        /// set a property for this object
        /// </summary>
        /// <param name="propID">which property?</param>
        /// <param name="ivalue">int value</param>
        /// <param name="ovalue">object value</param>
        public override bool SetProperty(OSDProp propID, int ivalue, object ovalue)
        {
            switch (propID)
            {
                case OSDProp.Size:
                    SetSize(ivalue);
                    break;

                case OSDProp.Outlined:
                    // The outline is hidden rather than collapsed, so it keeps its size and
                    // position while switched off.
                    m_IsOutlined = (ivalue != 0);
                    m_Rect1Outline.Visibility = (m_IsOutlined) ? Visibility.Visible : Visibility.Hidden;
                    break;

                case OSDProp.StrokeThickness:    // no boundaries - it will be set when first called
                    m_StrokeThickness = ivalue;
                    m_Rect1.StrokeThickness = m_StrokeThickness;
                    // The outline stroke is the shape stroke plus the outline thickness, e.g. 3 +
                    // 2 = 5.
                    m_Rect1Outline.StrokeThickness = m_Rect1.StrokeThickness + m_OutlineThickness;
                    // The outline grows by the stroke difference, e.g. width 30 with strokes 5 and
                    // 3 gives 32, so its rim sits outside the shape.
                    m_Rect1Outline.Width = m_Rect1.Width + m_Rect1Outline.StrokeThickness - m_Rect1.StrokeThickness;
                    m_Rect1Outline.Height = m_Rect1.Height + m_Rect1Outline.StrokeThickness - m_Rect1.StrokeThickness;
                    break;

                case OSDProp.OutlineThickness:    // no boundaries - it will be set when first called
                    m_OutlineThickness = ivalue;
                    m_Rect1Outline.StrokeThickness = m_Rect1.StrokeThickness + m_OutlineThickness;
                    // Resizing at the current size recalculates the outline size and centres both
                    // shapes on the hotspot again.
                    SetSize(m_Size);
                    break;

                case OSDProp.Rotate:
                    // Both angles must stay equal, or the outline turns away from the shape.
                    m_Rotate.Angle = ivalue;
                    m_RotateOutline.Angle = ivalue;
                    break;

                default:
                    return base.SetProperty(propID, ivalue, ovalue);
            }

            return true;
        }

        /// <summary>
        /// get an int property for this object
        /// </summary>
        /// <param name="propID">which property?</param>
        /// <param name="ivalue">int value read</param>
        public override bool GetProperty(OSDProp propID, out int ivalue)
        {
            switch (propID)
            {
                case OSDProp.Rotate:
                    ivalue = (int)m_Rotate.Angle;
                    return true;

                default:
                    return base.GetProperty(propID, out ivalue);
            }
        }

        /// <summary>
        /// get/set the shape border color
        /// </summary>
        internal override Color DrawColor
        {
            get { return base.DrawColor; }
            set
            {
                base.DrawColor = value;
                // The base setter refreshes the brushes first, so they are read only after it
                // returns.
                m_Rect1Outline.Stroke = m_DrawBrushOutline;
                m_Rect1.Stroke = m_DrawBrush;
            }
        }

        /// <summary>
        /// get/set the shape background color
        /// </summary>
        internal override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                m_Rect1.Fill = m_BackBrush;
            }
        }

        /// <summary>
        /// Save configuration on the fly
        /// </summary>
        /// <param name="cfg">configuration (main one)</param>
        /// <param name="layout">actual layout</param>
        public override void SaveConfig(TORLATIX.Core.clsConfiguration cfg, string layout)
        {
            //Feeding data to config files
            string sect = CLASS_NAME + layout;       // object specific section header

            SaveConfigCommon(cfg, sect);
            // The angle is stored in the section for this layout, so each layout keeps its own
            // rotation.
            cfg.Set(sect, "RotateAngle", m_Rotate.Angle);
        }

        /// <summary>
        /// Load configuration on the fly
        /// </summary>
        /// <param name="cfg">configuration (main one)</param>
        /// <param name="layout">actual layout</param>
        public override void LoadConfig(TORLATIX.Core.clsConfiguration cfg, string layout)
        {
            string sect = CLASS_NAME + layout;       // object specific section header

            LoadConfigCommon(cfg, sect);
            // A missing key gives NaN and leaves the current rotation unchanged; any saved angle,
            // including 0 or a negative one, is applied.
            double ang = cfg.GetDouble(sect, "RotateAngle", double.NaN);
            if (!double.IsNaN(ang))
            {
                SetProperty(OSDProp.Rotate, (int)ang, null);
            }
        }

        #endregion properties

        /// <summary>
        /// keep Hotspot on center of rectangle (in any state)
        /// </summary>
        private void SetSize(double size)
        {
            // Sizes below 10 are raised to 10, e.g. a request for 4 gives a 10 by 10 rectangle.
            if (size < 10) size = 10;   //min 10 pixels or there's an exception
            m_Size = size;

            // set rectangle sizes
            obSetShapeSize(m_Rect1, m_Rect1Outline, size, size);

            //set rotation point on outline
            m_RotateOutline.CenterX = m_Rect1Outline.Width / 2.0;
            // The rotation centre is recalculated after each resize, or the shape would turn about
            // its old middle.
            m_RotateOutline.CenterY = m_Rect1Outline.Height / 2.0;
            // Re-centring after the resize keeps the hotspot in the middle whatever the size.
            obMoveCenterToHotSpot(m_Rect1Outline);

            //set rotation point on rectangle
            m_Rotate.CenterX = m_Rect1.Width / 2.0;
            m_Rotate.CenterY = m_Rect1.Height / 2.0;
            obMoveCenterToHotSpot(m_Rect1);
        }
        #region object creation

        /// <summary>
        /// Create the object when the instance is created.
        /// </summary>
        private void CreateObject()
        {
            WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Instantiate, 
                enmClassTypes.OSDTool, CLASS_NAME, nameof(CreateObject), "Creating instance");

            // Start size in pixels until a size is set or loaded.
            m_Size = 30;

            m_Rect1 = new Rectangle();
            obInitShape(m_Rect1, m_Size, m_Size);

            // Rotation starts at 0 degrees about the centre of the 30 by 30 shape.
            m_Rotate = new RotateTransform(0, m_Rect1.Width / 2.0, m_Rect1.Height / 2.0);
            m_Rect1.RenderTransform = m_Rotate;

            obMoveCenterToHotSpot(m_Rect1);

            m_Rect1Outline = new Rectangle();
            // The outline takes its size from the shape, so the shape must be set up first.
            obInitShapeOutline(m_Rect1Outline, m_Rect1, true);

            m_RotateOutline = new RotateTransform(0, m_Rect1Outline.Width / 2.0, m_Rect1Outline.Height / 2.0);
            m_Rect1Outline.RenderTransform = m_RotateOutline;

            obMoveCenterToHotSpot(m_Rect1Outline);

            // The outline is added first so it is drawn behind the shape.
            this.m_DrawArea.Children.Add(m_Rect1Outline);
            this.m_DrawArea.Children.Add(m_Rect1);
            AddHotspotMarker();
        }
        #endregion object creation
    }
}
