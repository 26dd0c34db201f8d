/*
 * Draws a straight line on its own canvas, with an optional wider outline line behind it. Both
 * lines share one rotation about the hot spot. The constructor builds the shapes through
 * CreateObject, and property calls then change size, outline, stroke and angle on both lines
 * together. Each override handles its own properties and hands the rest to the base class.
 * SaveConfig and LoadConfig store the common settings plus the rotation angle in a section named
 * after the class and layout.
 */
using System.Windows;
using System.Windows.Controls ;
using System.Windows.Shapes;
using System.Windows.Media;

using System.Windows.Media.Animation;
using System.Drawing.Drawing2D;

using TORLATIX.Core;
using static TORLATIX.Core.clsLogging;

namespace TORLATIX.Tech.WPF
{
    /// <summary>
    /// OSD object So far just a line implementation
    /// </summary>
    public class OSDLine : WPFOSDObject
    {
        /// <summary>
        /// Prefix of the configuration section and the class name given in log messages.
        /// </summary>
        private const string CLASS_NAME = "OSDLine";

        /// <summary>
        /// The visible stroke, drawn over the outline.
        /// </summary>
        Line m_Line1;//With Rotation
        Line m_Line1Outline;
        /// <summary>
        /// Shared by both lines, so one angle change turns line and outline together about the hot
        /// spot.
        /// </summary>
        RotateTransform m_Rotate;

        public OSDLine(string name) : base(name)
        {
            CreateObject();
        }

        /// <summary>
        /// Lists the properties this line adds; Visible, DrawColor, BackColor and BackOpacity come
        /// from the base.
        /// </summary>
        public override bool CheckProperty(OSDProp propID)
        {
            switch (propID)
            {
                case OSDProp.Size: return true;
                case OSDProp.Outlined: return true;
                case OSDProp.Rotate: return true;
                case OSDProp.StrokeThickness: return true;
                default: return base.CheckProperty(propID);
            }
        }
        /// <summary>
        /// Returns true for a property it handled; any other property goes to the base, which logs
        /// and returns false for ones it does not know.
        /// </summary>
        public override bool SetProperty(OSDProp propID, int ivalue, object ovalue)
        {
            switch (propID)
            {
                case OSDProp.Size:
                    this.SetSize(ivalue);
                    return true;
                case OSDProp.Outlined:
                    // Any non-zero value turns the outline on; zero hides it, but it still takes
                    // layout space.
                    m_IsOutlined = ivalue != 0;
                    m_Line1Outline.Visibility = m_IsOutlined ? Visible : Unvisible;
                    return true;
                case OSDProp.StrokeThickness:
                    m_StrokeThickness = ivalue;
                    m_Line1.StrokeThickness = m_StrokeThickness;
                    // The outline stays wider than the line by the outline thickness, so it shows
                    // as a border on both sides: stroke 3 with outline 6 gives 9.
                    m_Line1Outline.StrokeThickness = m_Line1.StrokeThickness + m_OutlineThickness;
                    return true;
                case OSDProp.OutlineThickness:
                    m_OutlineThickness = ivalue;
                    m_Line1Outline.StrokeThickness = m_Line1.StrokeThickness + m_OutlineThickness;
                    // Half the outline thickness is added at each end so the outline also caps the
                    // line ends: with thickness 6 and the hot spot at (50,50), Y1 is 47.
                    m_Line1Outline.Y1 = m_HotSpot.Y - (m_OutlineThickness / 2);
                    m_Line1Outline.Y2 = m_HotSpot.Y + m_Size + (m_OutlineThickness / 2);
                    return true;
                case OSDProp.Rotate:
                    // The value is taken in degrees.
                    m_Rotate.Angle = ivalue;
                    return true;
                default:
                    return base.SetProperty(propID,ivalue,ovalue);
            }
        }

        public override bool GetProperty(OSDProp propID, out int ivalue)
        {
            if(propID==OSDProp.Rotate)
            {
                // Fractional angles are truncated toward zero.
                ivalue = (int)m_Rotate.Angle;
                return true;
            }
            return base.GetProperty(propID, out ivalue);
        }


        internal override System.Windows.Media.Color DrawColor
        {
            get { return base.DrawColor; }
            // The base setter replaces the brushes, and the existing lines still hold the old
            // ones, so both strokes must be set again here.
            set { base.DrawColor = value;
                m_Line1Outline.Stroke = m_DrawBrushOutline;
                m_Line1.Stroke = m_DrawBrush;
            }
        }

        internal override System.Windows.Media.Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value;
                m_Line1.Fill = m_BackBrush;
            }
        }

        public override void SaveConfig(clsConfiguration cfg, string layout)
        {
            string section = CLASS_NAME + layout;
            this.SaveConfigCommon(cfg,section);
            // Saved as a double and cast back to int on load.
            cfg.Set(section, "RotateAngle", m_Rotate.Angle);
        }
        public override void LoadConfig(clsConfiguration cfg, string layout)
        {
            string section = CLASS_NAME + layout;
            this.LoadConfigCommon(cfg, section);
            double dVal;
            dVal = cfg.GetDouble(section, "RotateAngle", double.NaN);
            // Any stored angle is applied; a missing key leaves the current rotation
            // unchanged.
            if (!double.IsNaN(dVal))
            {
                SetProperty(OSDProp.Rotate, (int)dVal, null);
            }
        }

        private void SetSize(int size)
        {
            // Lengths under 10 are raised to 10, so a request of 5 gives a line from hot spot Y 50
            // down to 60.
            if (size < 10) size = 10;
            m_Size = size;
            m_Line1.Y2 = this.HotSpot.Y + size;
            // The outline ends half its thickness past the line's end.
            m_Line1Outline.Y2 = this.HotSpot.Y + size + m_OutlineThickness / 2;
        }

        private void CreateObject()
        {
            clsLogging.WriteForcedMsg(enmMsgTypes.Debug,CLASS_TYPE,
                        CLASS_NAME, "CreateObject", "Creating instance");
            m_Size = 50;
            // Centred on the hot spot, so rotation keeps the line's start fixed there.
            m_Rotate = new RotateTransform(0, m_HotSpot.X, m_HotSpot.Y);
            m_Line1 = new Line();
            // Starts as a vertical line running 50 units straight down from the hot spot.
            m_Line1.X1 = m_HotSpot.X; m_Line1.X2 = m_HotSpot.X; m_Line1.Y1 = m_HotSpot.Y; m_Line1.Y2 = m_HotSpot.Y + m_Size;
            m_Line1.Stroke = m_DrawBrush;
            m_Line1.StrokeThickness = m_StrokeThickness;
            m_Line1.RenderTransform = m_Rotate;
            m_Line1Outline = new Line();
            m_Line1Outline.Stroke = m_DrawBrushOutline;
            m_Line1Outline.StrokeThickness = m_Line1.StrokeThickness + m_OutlineThickness;
            // The outline runs along the same vertical as the line and extends half the outline
            // thickness past each end.
            m_Line1Outline.X1 = m_HotSpot.X; m_Line1Outline.X2 = m_HotSpot.X; m_Line1Outline.Y1 = m_HotSpot.Y - (m_OutlineThickness / 2); m_Line1Outline.Y2 = m_HotSpot.Y + m_Size + (m_OutlineThickness / 2);
            m_Line1Outline.RenderTransform = m_Rotate;
            m_Line1Outline.Visibility = m_IsOutlined ? Visible : Unvisible;
            // The outline is added first so the line paints above it; the hot spot marker is added
            // last so it sits on top of both.
            m_DrawArea.Children.Add(m_Line1Outline);
            m_DrawArea.Children.Add(m_Line1);
            this.AddHotspotMarker();
        }

    }
}
