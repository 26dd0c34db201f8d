using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using static TORLATIX.Core.clsLogging;
using static TORLATIX.Core.clsCore;

namespace TORLATIX.Tech.WPF
{
    /// <summary>
    /// an arrow object for adding to layout
    /// there's an quirk in WPF: arrows can have an open or closed type, but only closed arrows can be
    /// filled independently from the arrow type. This means that we always use closed arrows - if they are 
    /// open, the fill stays on backgriound color.
    /// </summary>
    public class OSDArrow : WPFOSDObject
    {
        /// <summary>
        /// Section name for the config; unlike the other shapes it has no layout suffix.
        /// </summary>
        private const string CLASS_NAME = nameof(OSDArrow);     // for debugging

        #region fields

        // all have the same hotspot
        private ArrowLine m_Arrow1;
        /// <summary>
        /// Shares the same rotation object as the arrow, so both always turn together.
        /// </summary>
        private ArrowLine m_Arrow1Outline;
        private RotateTransform m_Rotate;
        /// <summary>
        /// Length of the arrow heads, used for both the arrow and its outline.
        /// </summary>
        double m_ArrowLength;

        private ArrowEnds m_ArrowEnds = ArrowEnds.Start;

        #endregion fields

        #region constructor

        /// <summary>
        /// constructor for OSD arrow
        /// </summary>
        /// <param name="name">object name</param>
        public OSDArrow(string name) : base(name)
        {
            CreateObject();
        }
        #endregion constructor

        #region methods

        /// <summary>
        /// check if property is supported
        /// </summary>
        /// <param name="propID">requested property</param>
        public override bool CheckProperty(OSDProp propID)
        {
            switch (propID)
            {
                case OSDProp.Size:          // no boundaries - it will be set when first called
                case OSDProp.Outlined:          // defautl
                case OSDProp.StrokeThickness:
                case OSDProp.OutlineThickness:
                case OSDProp.Rotate:
                    return true;

                // An arrow has no fill area of its own, so back colour and opacity are refused.
                case OSDProp.BackColor:          // not applicable
                case OSDProp.BackOpacity:        // not applicable
                    return false;

                // Draw colour and visibility fall through to the base class check.
                case OSDProp.DrawColor:
                case OSDProp.Visible:
                    break;

                case OSDProp.ArrowEnds:
                case OSDProp.ArrowFilled:
                case OSDProp.ArrowEndSize:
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
                    m_IsOutlined = (ivalue != 0);
                    // The outline is hidden rather than collapsed, so it keeps its position while
                    // switched off.
                    m_Arrow1Outline.Visibility = (m_IsOutlined) ? Visibility.Visible : Visibility.Hidden;
                    break;

                case OSDProp.StrokeThickness:    // no boundaries - it will be set when first called
                    m_StrokeThickness = ivalue;
                    m_Arrow1.StrokeThickness = m_StrokeThickness;
                    // The outline stroke is the arrow stroke plus the outline thickness, e.g. 3 +
                    // 2 = 5.
                    m_Arrow1Outline.StrokeThickness = m_Arrow1.StrokeThickness + m_OutlineThickness;
                    break;
                case OSDProp.OutlineThickness:    // no boundaries - it will be set when first called
                    m_OutlineThickness = ivalue;
                    m_Arrow1Outline.StrokeThickness = m_Arrow1.StrokeThickness + m_OutlineThickness;
                    // Resizing at the current size moves the outline ends out by half the new
                    // outline thickness.
                    SetSize(m_Size);
                    break;

                case OSDProp.Rotate:
                    // One angle turns both arrow and outline, since they share this transform.
                    m_Rotate.Angle = ivalue;
                    break;

                case OSDProp.ArrowEnds:
                    SetArrowEnds(ivalue);
                    break;

                case OSDProp.ArrowFilled:
                    // no more stuff
                    m_Arrow1.IsArrowClosed = (ivalue != 0);
                    m_Arrow1Outline.IsArrowClosed = (ivalue != 0);
                    // Open heads get no fill, so the arrow's fill is only kept for closed heads.
                    m_Arrow1.Fill = (ivalue != 0) ? m_DrawBrush : null;
                    m_Arrow1Outline.Fill = (ivalue != 0) ? m_BackBrush : null;
                    break;

                case OSDProp.ArrowEndSize:
                    m_ArrowLength = ivalue;
                    // Resizing at the current size applies the new head length to both lines.
                    SetSize(m_Size);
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

                case OSDProp.ArrowEnds:
                    ivalue = (int)m_ArrowEnds;
                    return true;

                case OSDProp.ArrowFilled:
                    // Filled state is read back from the closed flag, not from the brush.
                    ivalue = (m_Arrow1.IsArrowClosed) ? 1 : 0;
                    return true;

                case OSDProp.ArrowEndSize:
                    ivalue = (int)m_ArrowLength;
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
                m_Arrow1Outline.Stroke = m_DrawBrushOutline;
                m_Arrow1.Stroke = m_DrawBrush;
                // The arrow's fill follows the draw colour so closed heads stay solid.
                m_Arrow1.Fill = (m_Arrow1.IsArrowClosed) ? m_DrawBrush : null;
            }
        }

        /// <summary>
        /// get/set the shape background color
        /// </summary>
        internal override Color BackColor
        {
            // Back colour is stored by the base class but never drawn on the arrow.
            get { return base.BackColor; } //no background color in an arrow
            set
            {
                base.BackColor = value;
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
            string sect = CLASS_NAME;       // object specific section header
            SaveConfigCommon(cfg, sect);

            // Head length, ends and closed flag are shared by all layouts; only the angle is
            // stored per layout.
            cfg.Set(sect, "ArrowLength", m_ArrowLength);
            cfg.Set(sect, "ArrowEnds", (int)m_ArrowEnds);
            cfg.Set(sect, "IsArrowClosed", m_Arrow1.IsArrowClosed);
            // The layout name is added to the key, so each layout keeps its own angle in the
            // shared section.
            cfg.Set(sect, "RotateAngle" + layout, m_Rotate.Angle);
        }

        /// <summary>
        /// Load configuration on the fly
        /// </summary>
        /// <param name="cfg">configuration (main one)</param>
        /// <param name="layout">actual layout</param>
        public override void LoadConfig(TORLATIX.Core.clsConfiguration cfg, string layout)
        {
            string sect = CLASS_NAME;       // object specific section header

            LoadConfigCommon(cfg, sect);
            // A missing length gives -1, and only a positive one is applied.
            double ll = cfg.GetDouble(sect, "ArrowLength", -1);
            if (ll > 0)
            {
                SetProperty(OSDProp.ArrowEndSize, (int)ll, null);
            }
            // A missing value gives -1 and the current ends stay unchanged.
            int id = cfg.GetInt(sect, "ArrowEnds", -1);
            if (id >= 0)
            {
                SetProperty(OSDProp.ArrowEnds, id, null);
            }
            bool ic = cfg.GetBool(sect, "IsArrowClosed", true);
            // The closed flag is applied only when a head length was loaded.
            if (ll > 0)
            {
                SetProperty(OSDProp.ArrowFilled, (ic) ? 1 : 0, null);    // open / closed arrow
            }
            ll = cfg.GetDouble(sect, "RotateAngle" + layout, double.NaN);
            // A missing angle keeps the current rotation; any saved angle, including 0 or a
            // negative one, is applied.
            if (!double.IsNaN(ll))
            {
                SetProperty(OSDProp.Rotate, (int)ll, null);
            }
        }

        #endregion methods

        /// <summary>
        /// keep Hotspot on center of line (in any state)
        /// </summary>
        private void SetSize(double size)
        {
            // Sizes below 10 are raised to 10, e.g. a request for 4 gives a 10 pixel arrow.
            if (size < 10) size = 10;   //min 10 pixels or there's an exception
            m_Size = size;

            m_Arrow1.Y2 = m_HotSpot.Y + size;
            // The outline reaches half its extra thickness past the arrow tip, e.g. size 50 and
            // outline 2 end at 51 below the hotspot.
            m_Arrow1Outline.Y2 = m_HotSpot.Y + size + m_OutlineThickness / 2.0;

            m_Arrow1.ArrowLength = m_ArrowLength;
            m_Arrow1Outline.ArrowLength = m_ArrowLength;

            // sets the ends and the end points
            SetArrowEnds((int)m_ArrowEnds);
        }

        /// <summary>
        /// Set arrow ends by switching Y2, and Y1 with hotspot.Y
        /// </summary>
        private void SetArrowEnds(int ends)
        {
            // Moves the outline line ends so its rim covers the arrow at plain ends only.
            double y1 = 0, y2 = 0;
            switch (ends)
            {
                case 0:
                    m_ArrowEnds = ArrowEnds.None;
                    // At an end without a head the outline extends by half its extra thickness; at
                    // a head end it stays at the point.
                    y1 = m_HotSpot.Y - m_OutlineThickness / 2.0;
                    y2 = m_HotSpot.Y + m_Size + m_OutlineThickness / 2.0;
                    break;
                case 1:
                    m_ArrowEnds = ArrowEnds.Start;
                    y1 = m_HotSpot.Y;
                    y2 = m_HotSpot.Y + m_Size + m_OutlineThickness / 2.0;
                    break;
                case 2:
                    m_ArrowEnds = ArrowEnds.End;
                    y1 = m_HotSpot.Y - m_OutlineThickness / 2.0;
                    y2 = m_HotSpot.Y + m_Size;
                    break;
                case 3:
                    m_ArrowEnds = ArrowEnds.Both;
                    y1 = m_HotSpot.Y;
                    y2 = m_HotSpot.Y + m_Size;
                    break;
                default:
                    // Unknown values leave the ends and outline unchanged.
                    return;
            }
            m_Arrow1.ArrowEnds = m_ArrowEnds;
            m_Arrow1Outline.ArrowEnds = m_ArrowEnds;
            // Only the outline is moved; the arrow line keeps its start at the hotspot.
            m_Arrow1Outline.Y2 = y2;
            m_Arrow1Outline.Y1 = y1;
        }
        #region object creation

        /// <summary>
        /// Create the object when the instance is created.
        /// </summary>
        private void CreateObject()
        {
            WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Instantiate,
                 enmClassTypes.OSDTool, CLASS_NAME, nameof(CreateObject), "Creating instance");

            // Start length in pixels until a size is set or loaded.
            m_Size = 50;
            m_ArrowLength = 20;
            // Rotation is about the hotspot, the start of the arrow, so it turns around that
            // point.
            m_Rotate = new RotateTransform(0, m_HotSpot.X, m_HotSpot.Y);

            m_Arrow1 = new ArrowLine();
            m_Arrow1.X1 = m_HotSpot.X;
            m_Arrow1.X2 = m_HotSpot.X;
            m_Arrow1.Y1 = m_HotSpot.Y;
            m_Arrow1.Y2 = m_HotSpot.Y + m_Size;
            m_Arrow1.Stroke = m_DrawBrush;
            m_Arrow1.StrokeThickness = m_StrokeThickness;
            m_Arrow1.ArrowEnds = ArrowEnds.Start;
            m_Arrow1.ArrowLength = m_ArrowLength;
            m_Arrow1.IsArrowClosed = true;  // fill only makes sense when closed
            // The back brush is set to the draw colour at full opacity so a closed head fills
            // solid.
            m_BackBrush.Color = m_DrawBrush.Color;
            m_BackBrush.Opacity = 1;
            m_Arrow1.Fill = m_DrawBrush;

            m_Arrow1.RenderTransform = m_Rotate;

            m_Arrow1Outline = new ArrowLine();
            m_Arrow1Outline.Stroke = m_DrawBrushOutline;
            m_Arrow1Outline.StrokeThickness = m_Arrow1.StrokeThickness + m_OutlineThickness;
            m_Arrow1Outline.X1 = m_HotSpot.X;
            m_Arrow1Outline.X2 = m_HotSpot.X;
            m_Arrow1Outline.Y1 = m_HotSpot.Y;
            // The outline extends half its extra thickness past the tail, e.g. 50 + 1 with an
            // outline of 2.
            m_Arrow1Outline.Y2 = m_HotSpot.Y + m_Size + m_OutlineThickness/2.0;
            m_Arrow1Outline.ArrowEnds = ArrowEnds.Start;
            m_Arrow1Outline.ArrowLength = m_ArrowLength;
            m_Arrow1Outline.IsArrowClosed = true;
            m_Arrow1Outline.Fill = m_DrawBrushOutline;

            m_Arrow1Outline.RenderTransform = m_Rotate;

            // Starts visible only if the base class marks the shape outlined.
            m_Arrow1Outline.Visibility = (m_IsOutlined) ? Visibility.Visible : Visibility.Hidden;

            // The outline is added first so it is drawn behind the arrow.
            this.m_DrawArea.Children.Add(m_Arrow1Outline);
            this.m_DrawArea.Children.Add(m_Arrow1);
            AddHotspotMarker();
        }
        #endregion object creation
    }
}
