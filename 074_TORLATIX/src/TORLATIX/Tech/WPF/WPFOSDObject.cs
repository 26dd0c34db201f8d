/*
 * Base class for on-screen overlay objects, each drawn on its own 100 by 100 canvas with a hot
 * spot at its centre. It holds the shared drawing state: brushes, size, stroke and outline
 * thickness, a hidden bounding rectangle and a hidden hot spot marker. Integer-coded properties
 * are read and set through virtual switch methods, and subclasses add their own cases before
 * falling back here. Helper methods create lines and shapes from this state and place them
 * relative to the hot spot. SaveConfigCommon and LoadConfigCommon keep the shared settings in a
 * configuration section; loading goes back through SetProperty, so subclass overrides apply the
 * values to their shapes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

using System.Windows.Media.Animation;
using System.Drawing.Drawing2D;

using TORLATIX.Core;
using static TORLATIX.Core.clsLogging;

namespace TORLATIX.Tech.WPF
{
    /// <summary>
    /// OSD Object abstract class
    /// </summary>
    public abstract class WPFOSDObject
    {
        private const string CLASS_NAME = "OSDObject";
        /// <summary>
        /// Identifies this class family in log calls.
        /// </summary>
        protected internal const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.OSDObject;
        protected internal const enmMsgTypes MSG_TYPE = enmMsgTypes.Debug;

        protected const Visibility Visible = Visibility.Visible;
        /// <summary>
        /// Hidden, not Collapsed, so hidden elements still keep their layout space.
        /// </summary>
        protected const Visibility Unvisible = Visibility.Hidden;

        protected const int StrokeThickness=3;
        /// <summary>
        /// Twice the stroke, so 6 by default.
        /// </summary>
        protected const int OutlineThickness = StrokeThickness*2 ;
        protected const double Opacity = 0.3;
        /// <summary>
        /// Multiplying degrees by this gives radians.
        /// </summary>
        protected const double DEG2RAD = Math.PI / 180;
        protected const double CONST_SIZE = 100;     // the draw area's starting width and height

        protected SolidColorBrush DrawBrush=Brushes.Black;
        protected SolidColorBrush DrawBrushOutline= Brushes.White;
        /// <summary>
        /// A new brush per instance, so changing its opacity affects only this object.
        /// </summary>
        protected SolidColorBrush BackBrush=new SolidColorBrush(Colors.Yellow);

        protected Canvas m_DrawArea;
        protected Canvas m_Parent;
        /// <summary>
        /// Canvas point that shapes are positioned and rotated around.
        /// </summary>
        protected Point m_HotSpot;

        protected SolidColorBrush m_DrawBrush;
        protected SolidColorBrush m_DrawBrushOutline;
        protected SolidColorBrush m_BackBrush;

        protected double m_Size;
        protected double m_StrokeThickness;
        protected double m_OutlineThickness;

        protected bool m_IsOutlined;

        protected Rectangle m_BoundingRect;
        protected Ellipse m_HotspotMarker;
        protected string m_Name;

        public abstract void SaveConfig(clsConfiguration cfg, string layout);
        public abstract void LoadConfig(clsConfiguration cfg, string layout);

        /// <summary>
        /// Subclasses build their shapes after this constructor runs, so everything set here is
        /// already in place for them.
        /// </summary>
        public WPFOSDObject(string name)
        {
            m_Name = name;
            m_DrawArea = new Canvas();
            m_DrawArea.Width = 100;
            m_DrawArea.Height = 100;
            // Lets code holding only the canvas find the overlay object again; the log messages
            // also use it to name the object.
            m_DrawArea.Tag = this;
            // Centre of the canvas, (50,50) for the 100 by 100 area.
            m_HotSpot = new Point(m_DrawArea.Width / 2, m_DrawArea.Height/2);

            m_DrawBrush=DrawBrush;
            m_DrawBrushOutline=DrawBrushOutline;
            m_BackBrush=BackBrush;
            // Background fill starts at 30% opacity.
            m_BackBrush.Opacity=Opacity;

            m_StrokeThickness = StrokeThickness;
            m_OutlineThickness = OutlineThickness;
            m_IsOutlined = false;

            m_BoundingRect = new Rectangle();
            m_BoundingRect.Stroke = Brushes.Black;
            m_BoundingRect.StrokeThickness = 1;
            m_BoundingRect.Width = m_DrawArea.Width;
            m_BoundingRect.Height = m_DrawArea.Height;
            // Added first so it sits beneath any shapes a subclass adds later.
            m_BoundingRect.Visibility = Unvisible;
            m_DrawArea.Children.Add(m_BoundingRect);

            m_HotspotMarker = new Ellipse();
            m_HotspotMarker.Stroke = Brushes.Black;
            m_HotspotMarker.StrokeThickness = 2;
            m_HotspotMarker.Fill = Brushes.Red;
            m_HotspotMarker.Width = 7;
            m_HotspotMarker.Height = 7;
            m_HotspotMarker.Visibility = Unvisible;
            // Centres the 7 by 7 marker on the hot spot: 50 minus 3.5 gives 46.5 for both top and
            // left. It is added to the canvas only by AddHotspotMarker.
            Canvas.SetTop(m_HotspotMarker, m_HotSpot.Y - m_HotspotMarker.Height / 2);
            Canvas.SetLeft(m_HotspotMarker, m_HotSpot.X - m_HotspotMarker.Width / 2);
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public Canvas DrawArea
        {
            get { return m_DrawArea; }
        }
        public Point HotSpot
        {
            get { return m_HotSpot; }
        }

        public System.Windows.Media.Color BoundingRectColor
        {
            // The cast holds because the setter and constructor store only SolidColorBrush values.
            get{ return ((SolidColorBrush)m_BoundingRect.Stroke).Color; }
            set{ m_BoundingRect.Stroke = new SolidColorBrush(value); }
        }

        public bool BoundingRectVisible
        {
            get { return (m_BoundingRect.Visibility == Visible); }
            set { m_BoundingRect.Visibility = value ? Visible : Unvisible; }
        }
        public bool HotSpotVisible
        {
            get { return (m_HotspotMarker.Visibility == Visible); }
            set { m_HotspotMarker.Visibility = value ? Visible : Unvisible; }
        }

        /// <summary>
        /// Reports whether SetProperty supports a property; subclasses extend the list and fall
        /// back here.
        /// </summary>
        public virtual bool CheckProperty(OSDProp propID)
        {
            switch (propID)
            {
                case OSDProp.Visible: return true;
                case OSDProp.DrawColor: return true;
                case OSDProp.BackColor: return true;
                case OSDProp.BackOpacity: return true;
                default: return false;
            }
        }
        /// <summary>
        /// ivalue carries numbers and flags, while ovalue carries colours. Unsupported properties
        /// are logged and return false.
        /// </summary>
        public virtual bool SetProperty(OSDProp propID, int ivalue, object ovalue)
        {
            switch (propID)
            {
                case OSDProp.DrawColor:
                    // ovalue must be a boxed System.Drawing.Color, otherwise the cast throws; the
                    // alpha is dropped and the result is fully opaque.
                    System.Drawing.Color ColorD = (System.Drawing.Color)ovalue;
                    Color ColorDA = Color.FromRgb(ColorD.R, ColorD.G, ColorD.B);
                    DrawColor = ColorDA;
                    return true;
                case OSDProp.BackColor:
                    System.Drawing.Color ColorB = (System.Drawing.Color)ovalue;
                    Color ColorBA = Color.FromRgb(ColorB.R, ColorB.G, ColorB.B);
                    BackColor = ColorBA;
                    return true;
               case OSDProp.BackOpacity:
                    // Takes a percentage, so 30 gives an opacity of 0.3.
                    m_BackBrush.Opacity = (ivalue / 100.00);
                    return true;
                case OSDProp.Visible:
                    // Zero hides the whole canvas; any other value shows it.
                    m_DrawArea.Visibility = (ivalue == 0) ? Unvisible : Visible;
                    return true;
                default:
                    // Tag holds this object, so the message names it through its ToString.
                    clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE,
                            CLASS_NAME, "SetProperty", m_DrawArea.Tag.ToString() + " does not support " + propID.ToString());
                    return false;
            }
        }

        /// <summary>
        /// Returns the property as an int, falling back to -1 and false for properties it does not
        /// cover.
        /// </summary>
        public virtual bool GetProperty(OSDProp propID, out int ivalue)
        {
            switch (propID)
            {
                case OSDProp.DrawColor:
                    // Colours do not fit this int form; GetPropertyObject returns the actual
                    // colour.
                    ivalue = 0;
                    return true;
                case OSDProp.BackColor:
                    ivalue = 0;
                    return true;
                case OSDProp.BackOpacity:
                    // Rounds to the nearest percentage, so an opacity of 0.29 reads back as 29.
                    ivalue = (int)Math.Round(m_BackBrush.Opacity * 100);
                    return true;
                case OSDProp.Visible:
                    ivalue = (m_DrawArea.Visibility == Visible) ? 1 : 0;
                    return true;
                case OSDProp.Outlined:
                    ivalue = m_IsOutlined ? 1 : 0;
                    return true;
                case OSDProp.Size:
                    ivalue = ((int)m_Size);
                    return true;
                case OSDProp.StrokeThickness:
                    ivalue = (int)m_StrokeThickness;
                    return true;
                case OSDProp.OutlineThickness:
                    ivalue = (int)m_OutlineThickness; 
                    return true;
                default:
                    clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE,
                            CLASS_NAME, "GetProperty", m_DrawArea.Tag.ToString() + " does not support " + propID.ToString());
                    ivalue = -1;
                    return false;
            }
        }

        public virtual bool GetPropertyObject(OSDProp propID, out object ovalue)
        {
            switch(propID)
            {
                case OSDProp.DrawColor:
                    // Packs the colour as ARGB so that System.Drawing.Color.FromArgb rebuilds the
                    // same colour.
                    ovalue = (object)System.Drawing.Color.FromArgb(ColorToInt(m_DrawBrush.Color));
                    return true;
                case OSDProp.BackColor:
                    ovalue = (object)System.Drawing.Color.FromArgb(ColorToInt(m_BackBrush.Color));
                    return true;
                default:
                    clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE,
                            CLASS_NAME, "GetPropertyObject", m_DrawArea.Tag.ToString() + " does not support " + propID.ToString());
                    ovalue = null;
                    return false;

            }
        }

        protected float xxGetBrightness(Color c)
        {
            // Gives the HSL lightness computed by System.Drawing; the DrawColor setter uses
            // GetBrightness below.
            return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B).GetBrightness();
        }

        protected float GetBrightness(Color c)
        {
            double R = c.R;
            double G = c.G;
            double B = c.B;

            // Weighted perceived brightness from 0 to 1: white gives sqrt(1.0) = 1, pure yellow
            // sqrt(0.932) ≈ 0.97, and pure blue sqrt(0.068) ≈ 0.26.
            return (float)(Math.Sqrt(0.241 * R * R + 0.691 * G * G + 0.068 * B * B) / 255);
        }

        virtual internal System.Windows.Media.Color DrawColor
        {
            get { return m_DrawBrush.Color; }
            set {
                // Builds a new brush, so subclasses must assign it again to their shapes.
                m_DrawBrush = new SolidColorBrush(value);
                // Chooses an outline that contrasts with the line: yellow (≈0.97) gets a black
                // outline and blue (≈0.26) a white one.
                if (GetBrightness(value) > 0.5)
                    { m_DrawBrushOutline = Brushes.Black; }
                else
                    { m_DrawBrushOutline = Brushes.White; }
            }
        }

        virtual internal System.Windows.Media.Color BackColor
        {
            get { return m_BackBrush.Color; }
            set
            {
                // Keeps the current opacity, which the new brush would otherwise reset to 1.
                double o = m_BackBrush.Opacity;
                m_BackBrush = new SolidColorBrush(value);
                m_BackBrush.Opacity = o;
            }
        }


        /// <summary>
        /// Width and height are set only when they are positive, so passing 0 leaves the shape's
        /// size unchanged.
        /// </summary>
        protected void obInitShape(Shape shape,double width,double height)
        {
            shape.Stroke = m_DrawBrush;
            shape.Fill = m_BackBrush;
            shape.StrokeThickness = m_StrokeThickness;
            if (width > 0)
                shape.Width = width;
            if (height > 0)
                shape.Height = height;
        }

        protected void obInitShapeOutline(Shape shape, Shape baseshape, bool setsize)
        {
            shape.Stroke = m_DrawBrushOutline;
            // The outline stroke is always the base stroke plus the outline thickness.
            shape.StrokeThickness = baseshape.StrokeThickness + m_OutlineThickness;
            shape.Visibility = m_IsOutlined ? Visible : Unvisible;
            if(setsize)
            {
                // Grows the outline by the extra stroke width: a 40-wide base with stroke 3 and an
                // outline stroke of 9 gives a 46-wide outline, 3 wider on each side.
                shape.Width = baseshape.Width + shape.StrokeThickness - baseshape.StrokeThickness;
                shape.Height = baseshape.Height + shape.StrokeThickness - baseshape.StrokeThickness;
            }
        }

        protected void obInitLine(Line line,  double X1, double X2, double Y1, double Y2)
        {
            line.Stroke = m_DrawBrush;
            line.StrokeThickness = m_StrokeThickness;
            line.X1 = X1;
            line.X2 = X2;
            line.Y1 = Y1;
            line.Y2 = Y2;
        }
        protected void obInitLineCenter(Line line, double X1, double X2, double Y1, double Y2)
        {
            line.Stroke = m_DrawBrush;
            line.StrokeThickness = m_StrokeThickness;
            // The coordinates are offsets from the hot spot, so (0,0,0,50) draws from the hot spot
            // straight down 50 units.
            line.X1 = this.HotSpot.X + X1;
            line.X2 = this.HotSpot.X + X2;
            line.Y1 = this.HotSpot.Y + Y1;
            line.Y2 = this.HotSpot.Y + Y2;
        }

        protected void obInitLineOutline(Line line,Line baseline, double X1, double X2, double Y1, double Y2)
        {
            line.X1 = X1 ;
            line.X2 = X2;
            line.Y1 = Y1;
            line.Y2 = Y2;
            line.Stroke = m_DrawBrushOutline;
            line.StrokeThickness = baseline.StrokeThickness + m_OutlineThickness;
            line.Visibility = m_IsOutlined ?Visible:Unvisible ;
        }
        protected void obInitLineOutlineCenter(Line line, Line baseline, double X1, double X2, double Y1, double Y2)
        {
            line.X1 = this.HotSpot.X + X1;
            line.X2 = this.HotSpot.X + X2;
            line.Y1 = this.HotSpot.Y + Y1;
            line.Y2 = this.HotSpot.Y + Y2;
            line.Stroke = m_DrawBrushOutline;
            line.StrokeThickness = baseline.StrokeThickness + m_OutlineThickness;
            line.Visibility = m_IsOutlined ? Visible : Unvisible;
        }

        /// <summary>
        /// outlineshape may be null when there is no outline. Its size is computed from the new
        /// size and the difference between the two strokes.
        /// </summary>
        protected void obSetShapeSize(Shape shape, Shape outlineshape, double sizeX, double sizeY)
        {
            if (outlineshape!=null)
            {
                outlineshape.Width = sizeX+outlineshape.StrokeThickness-shape.StrokeThickness ;
                outlineshape.Height = sizeY + outlineshape.StrokeThickness - shape.StrokeThickness; ;
            }
            if (sizeX > 0)
                shape.Width = sizeX;
            if (sizeY > 0)
                shape.Height = sizeY;
        }

        protected void obMove(UIElement shape,double X, double Y )
        {
            Canvas.SetLeft(shape, X);
            Canvas.SetTop(shape, Y);
        }

        protected void obMoveCenterToHotSpot(Shape shape)
        {
            // Needs the shape's Width and Height set first, because the shape is centred using
            // them.
            Canvas.SetLeft(shape, m_HotSpot.X - shape.Width / 2);
            Canvas.SetTop(shape, m_HotSpot.Y - shape.Height / 2);
        }
        protected void obMoveCenterToHotSpot(Shape shape, double offsetX,double OffsetY)
        {
            Canvas.SetLeft(shape, m_HotSpot.X - shape.Width / 2+offsetX);
            Canvas.SetTop(shape, m_HotSpot.Y - shape.Height / 2+OffsetY);
        }


        /// <summary>
        /// Forces a fresh layout pass on the draw area right away.
        /// </summary>
        protected void obMeasureAndArrange()
        {
            //We have to refresh the render Arrangement and measurements
            System.Windows.Size pannelsize = new System.Windows.Size(m_DrawArea.Width, m_DrawArea.Height);
            pannelsize = new System.Windows.Size();
            m_DrawArea.Measure(pannelsize);
            m_DrawArea.Arrange(new Rect(pannelsize));
        }

        protected void AddHotspotMarker()
        {
            // Called by a subclass after it adds its shapes, so the marker draws on top of them.
            m_DrawArea.Children.Add(m_HotspotMarker);
        }

        private int ColorToInt(System.Windows.Media.Color Color)
        {
            // BitConverter follows the machine's byte order; on little-endian machines this yields
            // 0xAARRGGBB, so opaque red becomes 0xFFFF0000.
            byte[] bytes = new byte[4] { Color.B, Color.G, Color.R, Color.A };
            return BitConverter.ToInt32(bytes, 0);
        }
        private System.Windows.Media.Color ColorFromInt(int intColor)
        {
            // Reverse of ColorToInt, reading the bytes in the same order.
            byte[] bytes = BitConverter.GetBytes(intColor);
            return new System.Windows.Media.Color { B = bytes[0], G = bytes[1], R = bytes[2], A = bytes[3] };
        }

        protected internal void SaveConfigCommon(clsConfiguration cfg, string section)
        {
            //Save all information that are DrawArea element
            cfg.Set(section, "Size", m_Size);
            cfg.Set(section, "StrokeThickness", m_StrokeThickness);
            cfg.Set(section, "OutlineThickness", m_OutlineThickness);

            // Colours are stored as ARGB integers in hex form.
            cfg.SetHexInt(section, "DrawBrushColor", this.ColorToInt(m_DrawBrush.Color));
            cfg.SetHexInt(section, "BackBrushColor", this.ColorToInt(m_BackBrush.Color));
 
            cfg.Set(section, "BackBrushOpacity", (double)m_BackBrush.Opacity);

            cfg.Set(section, "IsOutlined", m_IsOutlined);

            cfg.Set(section, "HotspotMarkerVisible", (m_HotspotMarker.Visibility == Visible));
            cfg.Set(section, "BoundingRectVisible", (m_BoundingRect.Visibility == Visible));

        }


        /// <summary>
        /// Each value is applied through the virtual SetProperty, so the subclass updates its
        /// shapes. Keys that are missing or not positive keep the current value.
        /// </summary>
        protected internal void LoadConfigCommon(clsConfiguration cfg, string section)
        {
            double dVal;

            dVal = cfg.GetDouble(section, "Size", -1);
            // Size is applied before the thicknesses.
            if (dVal > 0)
            {
                SetProperty(OSDProp.Size, (int)dVal, null);
            }
            dVal = cfg.GetDouble(section, "StrokeThickness", -1);
            if(dVal>0)
            {
                SetProperty(OSDProp.StrokeThickness, (int)dVal, null);
            }
            dVal = cfg.GetDouble(section, "OutlineThickness", -1);
            if (dVal > 0)
            {
                SetProperty(OSDProp.OutlineThickness, (int)dVal, null);
            }

            int iVal;
            // -2 marks a missing key, and then the current colour is kept.
            iVal = cfg.GetInt(section, "DrawBrushColor",-2);
            if(iVal!=-2)
                SetProperty(OSDProp.DrawColor, 0, System.Drawing.Color.FromArgb(iVal));

            iVal = cfg.GetInt(section, "BackBrushColor", -2);
            if (iVal != -2)
                SetProperty(OSDProp.BackColor,0, System.Drawing.Color.FromArgb(iVal));

            dVal = cfg.GetDouble(section, "BackBrushOpacity", -1);
            // A stored fraction of 0.3 goes back in as the percentage 30.
            if(dVal>=0)
                SetProperty(OSDProp.BackOpacity, (int)Math.Round(dVal*100), null);

            bool bVal;
            // Unlike the values above, these flags are always applied, and a missing key turns the
            // outline, marker and bounding rectangle off.
            bVal=cfg.GetBool(section,"IsOutlined",false);
            SetProperty(OSDProp.Outlined, (bVal ? 1 : 0), null);

            bVal=cfg.GetBool(section,"HotspotMarkerVisible",false);
            this.HotSpotVisible = bVal;
            bVal = cfg.GetBool(section, "BoundingRectVisible", false);
            this.BoundingRectVisible = bVal;

            // The draw area must already be on a parent Canvas by now; if it is not, the parent is
            // null and only a message is logged.
            m_Parent =LogicalTreeHelper.GetParent(this.DrawArea) as Canvas;
            if (m_Parent == null)
                clsLogging.WriteForcedMsg(enmMsgTypes.Verbose, CLASS_TYPE,CLASS_NAME, "LoadConfigCommon", "Parent of "+m_Name+" is not Canvas!!");
        }
    }
}
