/*
 * Draws a camera view-direction indicator: a pipe circle centred on the hotspot, a spot that
 * shifts sideways with the pan/tilt angle and turns about the circle centre with the rotate angle,
 * a short rotation tick on the rim, a red bottom marker and a green marker at the spot's pivot. A
 * text block below the circle shows the angles. SetProperty stores angle and mode values and then
 * calls SetPanTiltRotate, which recomputes all angle-dependent geometry and the text from those
 * fields. SetSize resizes the circle and then calls SetTextPosition and SetPanTiltRotate, so most
 * size or thickness changes end in that same recomputation. Config adds font size and two
 * visibility flags to the common settings.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.Windows.Shapes;

using TORLATIX.Core;

using ValvaRia.VideoInterfaces;
using DirectShowLib;


namespace TORLATIX.Tech.WPF
  {
    public class OSDViewDirection : WPFOSDObject
      {
        #region VARIABLES and INIT

        private const String CLASS_NAME = "OSDViewDirection";

        /// <summary>
        /// Each drawn shape that can be outlined has an outline partner, added to the canvas just
        /// before it so that it sits underneath.
        /// </summary>
        private Ellipse m_PipeCircle;
        private Ellipse m_PipeCircleOutline;
        private Ellipse m_Spot;
        private Ellipse m_SpotOutline;
        private Line m_RotationLine;
        private Line m_RotationLineOutline;
        private Ellipse m_BottomPipeMarker;
        private Ellipse m_RotateCenterMarker;

        private TextBlock m_TViewDirection;

        /// <summary>
        /// Rotation transforms for the spot and its outline. Their angle is the rotate angle plus
        /// m_RotateOffset, and their pivot is moved to the circle centre by SetPanTiltRotate.
        /// </summary>
        private RotateTransform m_RotateSpot;
        private RotateTransform m_RotateSpotOutline;

        /// <summary>
        /// Angles in degrees as received from SetProperty. m_RotateOffset is 0 in pan mode and -90
        /// in tilt mode.
        /// </summary>
        private double m_PanTiltAngle;
        private double m_RotateAngle;
        private double m_RotateOffset;
        /// <summary>
        /// Letter that labels the pan/tilt value in the text: "P" in pan mode, "T" in tilt mode.
        /// </summary>
        private String m_HVSymbol = "P";

        /// <summary>
        /// Length in pixels of the rotation tick, measured inward from the circle edge.
        /// </summary>
        private const int RotationLineLength = 15;
        /// <summary>
        /// Dead band in degrees: near-zero angles hide the rotation tick and switch the text to the
        /// rotate layout.
        /// </summary>
        private const int ZeroRangeAngle = 3;




        #endregion

        #region Interface to OSDObject


        // ============================================================================
        // constructor for OSD Object: init all members, creates all objects incl.
        //                             HotSpot-Markers
        // ============================================================================
        public OSDViewDirection(String name)
          : base( name)
          {
            // call internal function
            CreateObject();
          }


        // ============================================================================
        // CheckProperty(): check if this object supports a specific attribut
        // ============================================================================
        public override Boolean CheckProperty(OSDProp propID)
          {
            // These ten ids are handled in SetProperty; the base class answers all others.
            switch (propID)
              {
                case OSDProp.Size:
                case OSDProp.Outlined:
                case OSDProp.StrokeThickness:
                case OSDProp.OutlineThickness:
                case OSDProp.FontSize:
                case OSDProp.CamPanTiltMode:
                case OSDProp.CamPanTiltAngle:
                case OSDProp.CamRotateAngle:
                case OSDProp.CamTextVisible:
                case OSDProp.CamBtmMarkerVisible:
                  return true;

                default:
                    return base.CheckProperty(propID);
              }
          }


        // ============================================================================
        // SetProperty(): set general Properties of objects, such as
        //                size, position, linestyle, etc
        // ============================================================================
        public override Boolean SetProperty(OSDProp propID, int ivalue, Object ovalue)
          {
            switch ((OSDProp)propID)
              {
                case OSDProp.Size:
                    SetSize(ivalue);
                    break;



                case OSDProp.Outlined:
                    // When outlining is switched on, the rotation tick's outline copies the tick's
                    // current visibility, so it stays hidden while the tick is inside the dead
                    // band.
                    m_IsOutlined = (ivalue!=0);
                    m_PipeCircleOutline.Visibility = m_IsOutlined ? Visibility.Visible : Visibility.Hidden;
                    m_SpotOutline.Visibility       = m_IsOutlined ? Visibility.Visible : Visibility.Hidden;
                    m_RotationLineOutline.Visibility = m_IsOutlined ? m_RotationLine.Visibility : Visibility.Hidden;
                    // The text gets the outline brush as background only while outlining is on,
                    // matching the rule in the DrawColor setter.
                    m_TViewDirection.Background    = m_IsOutlined ? m_DrawBrushOutline : null;
                    break;


                case OSDProp.StrokeThickness:
                    // Only the pipe circle and rotation tick take the new stroke; the spot keeps
                    // its own.
                    m_StrokeThickness = ivalue;
                    // line thickness
                    m_PipeCircle.StrokeThickness       = m_StrokeThickness;
                    // outline
                    m_PipeCircleOutline.StrokeThickness = m_PipeCircle.StrokeThickness + m_OutlineThickness;
                    // The outline ellipse grows by the difference between the two strokes, which
                    // equals m_OutlineThickness. A circle 80 wide with stroke 2 and outline
                    // thickness 2 gets an outline stroke of 4 and a width of 82.
                    m_PipeCircleOutline.Width          = m_PipeCircle.Width  + m_PipeCircleOutline.StrokeThickness - m_PipeCircle.StrokeThickness;
                    m_PipeCircleOutline.Height         = m_PipeCircle.Height + m_PipeCircleOutline.StrokeThickness - m_PipeCircle.StrokeThickness;

                    // rotation line
                    m_RotationLine.StrokeThickness = m_StrokeThickness;
                    // rotation line outline
                    obInitLineOutline(m_RotationLineOutline, m_RotationLine, m_HotSpot.X + m_Size / 2, m_HotSpot.X + m_Size / 2 - RotationLineLength - m_StrokeThickness, m_HotSpot.Y, m_HotSpot.Y);

                    // SetPanTiltRotate rewrites both tick endpoint sets from the current angles,
                    // so the horizontal coordinates passed just above only last until this call.
                    SetPanTiltRotate();
                    SetTextPosition();
                    break;


                case OSDProp.OutlineThickness:
                    // The circle outline stroke is recomputed here, and the SetSize call further
                    // down resizes and recentres both circles with the new value.
                    m_OutlineThickness = ivalue;

                    // resize outline for pip cicle
                    m_PipeCircleOutline.StrokeThickness = m_PipeCircle.StrokeThickness  + m_OutlineThickness;


                    // resize outline for spot
                    obInitShapeOutline(m_SpotOutline, m_Spot, true);

                    // After the spot outline is rebuilt, its top is reset so its centre stays on
                    // the hotspot's Y, and its pivot is reset to its own middle. SetSize then
                    // calls SetPanTiltRotate, which moves the spot outline horizontally and
                    // replaces this CenterX.
                    Canvas.SetTop(m_SpotOutline, m_HotSpot.Y - m_SpotOutline.Height / 2);
                    m_RotateSpotOutline.CenterX = m_SpotOutline.Width  / 2;
                    m_RotateSpotOutline.CenterY = m_SpotOutline.Height / 2;

                    // resize outline for rotation line
                    obInitLineOutline(m_RotationLineOutline, m_RotationLine, m_HotSpot.X + m_Size / 2, m_HotSpot.X + m_Size / 2 - RotationLineLength - m_StrokeThickness, m_HotSpot.Y, m_HotSpot.Y);

                    // for pip circle etc
                    SetSize(m_Size);

                    break;


                case OSDProp.FontSize:
                    // The integer is in tenths of a point, so 150 sets a 15.0 font; GetProperty
                    // and LoadConfig use the same unit.
                    m_TViewDirection.FontSize = ivalue / 10.0;
                    // SetSize ends in SetTextPosition, which centres the text by ActualWidth. WPF
                    // updates ActualWidth only in a layout pass, so that pass comes first.
                    obMeasureAndArrange();
                    SetSize(m_Size);
                    break;


                case OSDProp.CamPanTiltMode:
                   // A value of 2 selects tilt mode; any other value, including 0 or 1, selects
                   // pan mode. The order of the cases does not matter here.
                   switch (ivalue)
                      {
                         default:
                            m_HVSymbol         = "P";
                            m_RotateOffset     = 0;
                            break;

                         case 2:
                            m_HVSymbol         = "T";
                            m_RotateOffset     = -90;
                         break;
                      }

                    // rotate spot
                    m_RotateSpot.Angle        = m_RotateAngle + m_RotateOffset;
                    // The outline turns with the spot. In tilt mode with rotate 30, both angles
                    // become -60.
                    m_RotateSpotOutline.Angle = m_RotateSpot.Angle;

                    SetPanTiltRotate();
                  break;


                case OSDProp.CamPanTiltAngle:
                    m_PanTiltAngle = ivalue;
                    SetPanTiltRotate();
                    break;


                case OSDProp.CamRotateAngle:
                    m_RotateAngle  = ivalue;
                    // The raw rotate angle is kept for the text and the bottom marker, while the
                    // spot angle also includes the mode offset.
                    m_RotateSpot.Angle = ivalue + m_RotateOffset;
                    m_RotateSpotOutline.Angle = m_RotateSpot.Angle;
                    SetPanTiltRotate();
                    break;


                case OSDProp.CamTextVisible:
                    // Zero hides the text and any other value shows it; the same rule applies to
                    // the bottom marker below.
                    m_TViewDirection.Visibility = (ivalue==0) ? Visibility.Hidden : Visibility.Visible;
                    break;

                case OSDProp.CamBtmMarkerVisible:
                    m_BottomPipeMarker.Visibility = (ivalue==0) ? Visibility.Hidden : Visibility.Visible;
                    break;


                default:
                    return base.SetProperty(propID, ivalue, ovalue);
              }

            return true;
          }


        /// <summary>
        /// Reports only the three values read back from shapes here; all other ids go to the base
        /// class.
        /// </summary>
        public override Boolean GetProperty(OSDProp propID, out int ivalue)
          {
            switch (propID)
              {
                case OSDProp.FontSize:
                    // The font is converted back to tenths and truncated by the int cast, so 15.25
                    // reads as 152.
                    ivalue = (int)(m_TViewDirection.FontSize*10);
                    break;

                case OSDProp.CamTextVisible:
                    ivalue = m_TViewDirection.Visibility == Visibility.Visible ? 1 : 0;
                    break;

                case OSDProp.CamBtmMarkerVisible:
                    ivalue = m_BottomPipeMarker.Visibility == Visibility.Visible ? 1 : 0;
                    break;


                default:
                    return base.GetProperty(propID, out ivalue);
              }

            return true;
          }


        // ============================================================================
        // Object Color - Property
        // overrriden set function to change color of canvas-drawings
        // ============================================================================
        internal override Color DrawColor
          {
            get
              { return base.DrawColor; }

            // The base setter runs first, and the brushes below are read afterwards. Outline
            // shapes get the outline brush and visible shapes the draw brush.
            set
              {
                // control outline depents on draw color
                base.DrawColor = value;

                // change further colors
                m_PipeCircleOutline.Stroke     = m_DrawBrushOutline;
                m_PipeCircle.Stroke            = m_DrawBrush;

                m_SpotOutline.Stroke           = m_DrawBrushOutline;
                m_Spot.Stroke                  = m_DrawBrush;
                // The spot is filled with the draw brush, so it shows as a solid dot rather than a
                // ring.
                m_Spot.Fill                    = m_DrawBrush;

                m_RotationLine.Stroke          = m_DrawBrush;
                m_RotationLineOutline.Stroke   = m_DrawBrushOutline;

                // do something additional
                m_TViewDirection.Foreground    = m_DrawBrush;
                // The text background uses the outline brush only while outlining is on.
                m_TViewDirection.Background    = m_IsOutlined ? m_DrawBrushOutline : null;
              }
          }


        // ============================================================================
        // Object BackColor - Property
        // overrriden set function to change color of canvas-drawings
        // ============================================================================
        internal override Color BackColor
          {
            get
              { return base.BackColor; }

            // Only the pipe circle takes the background brush; the spot and markers keep their own
            // fills.
            set
              {
                // control outline depents on fill color
                base.BackColor = value;

                // change further colors
                m_PipeCircle.Fill = m_BackBrush;
              }
          }


        // ============================================================================
        // SaveConfig(): Saving properties into Config-Object
       public override void SaveConfig(clsConfiguration cfg, string layout)
         {
            // The font size is stored in points as a double, while LoadConfig multiplies by 10 to
            // match SetProperty's tenths unit.
            Boolean flg;
            String  section = CLASS_NAME + layout;
            
            // save properties (IMPORTANT: set names)
            SaveConfigCommon(cfg, section);

            // own properties
            cfg.Set(section, "FontSize", m_TViewDirection.FontSize);
            // Visibility is saved as a flag: true only when the shape is Visible.
            flg = m_TViewDirection.Visibility == Visibility.Visible;
            cfg.Set(section, "TextVisible", flg);

            flg = m_BottomPipeMarker.Visibility == Visibility.Visible;
            cfg.Set(section, "PipeBottomVisible", flg);
         }


        // ============================================================================
        // LoadConfig(): Loading properties from Config-Object
       public override void LoadConfig(clsConfiguration cfg, string layout)
         {
            // Each loaded value goes through SetProperty, so the geometry and text layout are
            // updated the same way as a live change.
            Boolean flg;
            String  section = CLASS_NAME + layout;
            
            LoadConfigCommon(cfg, section);

            // own properties (IMPORTANT: set names)
            Double d = cfg.GetDouble(section, "FontSize", -1);
            // A missing key yields -1, which is skipped and leaves the current font size in place;
            // a stored 15 is passed on as 150.
            if (d > 0)
               SetProperty(OSDProp.FontSize, (int)(d * 10), null);

            // Both visibility flags default to true when their keys are absent.
            flg = cfg.GetBool(section, "TextVisible", true);
            SetProperty(OSDProp.CamTextVisible, flg ? 1 : 0, null);

            flg = cfg.GetBool(section, "PipeBottomVisible", true);
            SetProperty(OSDProp.CamBtmMarkerVisible, flg ? 1 : 0, null);
         }
        #endregion
        #region internal functions

        // PipeCircle, Spot, Centerline, Textbox!
        private void SetSize(double size)
          {
            // Sizes below 20 are raised to 20. m_Size keeps the clamped value so that thickness
            // and font changes can call SetSize again with it.
            if (size < 20)
                size = 20;
            m_Size = size;

            // pipe circle
            obSetShapeSize(m_PipeCircle, m_PipeCircleOutline, size, size);
            // Both circles are recentred on the hotspot after resizing, so the pipe circle stays
            // centred at any size.
            obMoveCenterToHotSpot(m_PipeCircleOutline);

            obMoveCenterToHotSpot(m_PipeCircle);

            // The text position depends on the new circle height, and SetPanTiltRotate needs the
            // new circle width for the spot travel, tick and marker positions.
            SetTextPosition();
            SetPanTiltRotate();
          }


        /// <summary>
        /// Recomputes all angle-dependent geometry and the text from m_PanTiltAngle, m_RotateAngle,
        /// the spot angle and the circle size. Any change to these must end with a call here.
        /// </summary>
        private void SetPanTiltRotate()
          {
            // spot moves horizontally
            double left = m_HotSpot.X - m_Spot.Width / 2 + (m_PipeCircle.Width / 2 - m_StrokeThickness / 2)  * (m_PanTiltAngle / 90);
            // The spot travels from the centre by the pan/tilt fraction of 90° times the distance
            // to the middle of the circle stroke. For hotspot X 100, spot 12, circle 80, stroke 2
            // and angle 45, left is 100 - 6 + 39 × 0.5 = 113.5. At ±90° the spot centre sits on
            // the stroke's middle, at X 139 or 61.
            Canvas.SetLeft(m_Spot,        left);
            Canvas.SetLeft(m_SpotOutline, left - m_OutlineThickness / 2);


            // rotate spot
            m_RotateSpot.CenterX        = m_HotSpot.X - left;
            // The pivot is measured from the spot's own left edge, so hotspot X minus left puts it
            // on the circle centre; left 113.5 gives -13.5. The outline sits t/2 further left, so
            // its pivot needs t/2 more. CenterY keeps the spot's middle, which lies on the
            // hotspot's Y.
            m_RotateSpotOutline.CenterX = m_HotSpot.X - left + m_OutlineThickness / 2;

            // A negative pan/tilt angle puts the spot on the opposite side before rotation, so
            // adding π points the tick at the side where the spot is.
            double rAngle = m_RotateSpot.Angle * DEG2RAD;

            // rotation line
            if (m_PanTiltAngle<0)
               rAngle += Math.PI;
            
            // The tick runs along that direction from 15 px inside the rim to the rim. For width
            // 80 and angle 0, it goes from centre +25 to centre +40 on X.
            double cosH = Math.Cos(rAngle);
            double sinH = Math.Sin(rAngle);
            m_RotationLine.X1      = m_HotSpot.X + cosH * (m_PipeCircle.Width  / 2 - RotationLineLength);
            m_RotationLine.X2      = m_HotSpot.X + cosH * (m_PipeCircle.Width  / 2);
            m_RotationLine.Y1      = m_HotSpot.Y + sinH * (m_PipeCircle.Height / 2 - RotationLineLength);
            m_RotationLine.Y2      = m_HotSpot.Y + sinH * (m_PipeCircle.Height / 2);

            // rotation line outline 
            m_RotationLineOutline.X1 = m_HotSpot.X + cosH * (m_PipeCircle.Width/2  - RotationLineLength - m_OutlineThickness/2);
            // The outline starts half the outline thickness further inward but ends at the same
            // rim point as the tick.
            m_RotationLineOutline.X2 = m_HotSpot.X + cosH * (m_PipeCircle.Width/2);
            m_RotationLineOutline.Y1 = m_HotSpot.Y + sinH * (m_PipeCircle.Width/2  - RotationLineLength - m_OutlineThickness/2);
            m_RotationLineOutline.Y2 = m_HotSpot.Y + sinH * (m_PipeCircle.Width/2);


            // hide rotation line while rotation and pan/tilt are close to 0 degrees
            if ((Math.Abs(m_RotateAngle) < ZeroRangeAngle) && (Math.Abs(m_PanTiltAngle) < ZeroRangeAngle))
            {
                // The tick hides only when both angles are strictly inside ±3°. Otherwise it
                // shows, and its outline follows the circle outline, which reflects the Outlined
                // setting.
                m_RotationLine.Visibility        = Visibility.Hidden;
                m_RotationLineOutline.Visibility = Visibility.Hidden;
            } 
            else
            {
                m_RotationLine.Visibility = Visibility.Visible;
                m_RotationLineOutline.Visibility = m_PipeCircleOutline.Visibility;
            }

            
            // bottom pipe marker
            double bottomAngle = (-m_RotateAngle+90) * DEG2RAD;
            // The marker sits at 80% of the radius, at angle 90° minus the rotate angle with Y
            // pointing down. Rotate 0 puts it straight below the centre, 32 px for width 80;
            // rotate 90 puts it 32 px to the right.
            double cosV = Math.Cos(bottomAngle);
            double sinV = Math.Sin(bottomAngle);
            double bottomX = cosV * m_PipeCircle.Width /2  * 0.8;
            double bottomY = sinV * m_PipeCircle.Width /2  * 0.8;
            obMoveCenterToHotSpot(m_BottomPipeMarker, bottomX, bottomY);

            // rotate center marker
            Canvas.SetLeft(m_RotateCenterMarker,  left + m_RotateSpot.CenterX - m_RotateCenterMarker.Width  / 2);
            // The green marker is centred on the spot's pivot point, which is the circle centre
            // horizontally.
            Canvas.SetTop(m_RotateCenterMarker,   Canvas.GetTop(m_Spot) + m_RotateSpot.CenterY - m_RotateCenterMarker.Height / 2);

            // Textdisplay
            if ((m_PanTiltAngle <= ZeroRangeAngle) && (m_PanTiltAngle >= -ZeroRangeAngle))
              {
                // The sections of the format print a positive value as "+030", a negative one as
                // "-030" and zero as " 000". Here the dead band includes ±3 itself.
                m_TViewDirection.Text = String.Format("R:{0,3:+000;-000; 000}°\r\n{2}:{1,3:+000;-000; 000}°", m_RotateAngle, m_PanTiltAngle, m_HVSymbol);
              }
            else
              {
                  // Outside the dead band, the V value is the rotate angle shifted by +90 for
                  // positive pan/tilt or -90 for negative, and by a further -90 in tilt mode. Pan
                  // 20 with rotate 120 gives 210, shown as -150.
                  double rot = 0;

                  if (m_PanTiltAngle > 0) rot =  (90 + m_RotateAngle);
                  else                    rot = (-90 + m_RotateAngle);

                  if (m_RotateOffset != 0)
                     rot -= 90;

                  // A single wrap step maps the value into (-180, 180] when it lies within one
                  // turn of that range. Tilt mode with pan -10 and rotate -100 gives -280, which
                  // becomes 80.
                  if (rot <= -180)
                      rot += 360;

                  if (rot > 180)
                      rot -= 360;

                m_TViewDirection.Text = String.Format("V:{0,3:+000;-000; 000}°\r\n{2}:{1,3:+000;-000; 000}°", rot, m_PanTiltAngle, m_HVSymbol);
              }

          }

        private void SetTextPosition()
          { 
               // The text is centred on the hotspot's X, 14 px below the bottom of the circle.
               // Before the first layout, ActualWidth is 0, so only a warning is logged and the
               // text stays where it is.
               if (m_TViewDirection.ActualWidth > 0)
                   obMove(m_TViewDirection, m_HotSpot.X - m_TViewDirection.ActualWidth / 2, m_HotSpot.Y + m_PipeCircle.Height / 2 + 14);
               else
                   clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.WARNING, clsCore.enmClassTypes.OBJ, CLASS_NAME, "SetTextPosition", "size of test is unknown");

          }

        // create objects
        private void CreateObject()
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VERBOSE, clsCore.enmClassTypes.OBJ, CLASS_NAME, "CreateObject", "Creating instance");

            // Default circle diameter in pixels, used before any Size property arrives.
            m_Size = 80;

            // pipe circle
            m_PipeCircle = new Ellipse();
            obInitShape(m_PipeCircle, this.m_Size, this.m_Size);
            obMoveCenterToHotSpot(m_PipeCircle);

            m_PipeCircleOutline = new Ellipse();
            // Each outline is created after its shape because it is initialised from that shape.
            obInitShapeOutline(m_PipeCircleOutline, m_PipeCircle, true);
            obMoveCenterToHotSpot(m_PipeCircleOutline);

            
            // spot
            m_Spot = new Ellipse();
            obInitShape(m_Spot, 12, 12);
            m_Spot.Fill = m_DrawBrush;
            obMoveCenterToHotSpot(m_Spot);

            m_RotateSpot = new RotateTransform();
            m_RotateSpot.Angle     = 0;
            // Before SetPanTiltRotate first runs, the spot turns about its own centre.
            m_RotateSpot.CenterX   = m_Spot.Width / 2;
            m_RotateSpot.CenterY   = m_Spot.Height / 2;
            m_Spot.RenderTransform = m_RotateSpot;


            // spot outline
            m_SpotOutline = new Ellipse();
            obInitShapeOutline(m_SpotOutline, m_Spot, true);
            obMoveCenterToHotSpot(m_SpotOutline);

            m_RotateSpotOutline = new RotateTransform();
            m_RotateSpotOutline.Angle     = 0;
            m_RotateSpotOutline.CenterX   = m_SpotOutline.Width / 2;
            m_RotateSpotOutline.CenterY   = m_SpotOutline.Height / 2;
            m_SpotOutline.RenderTransform = m_RotateSpotOutline;


            // rotation line
            m_RotationLine = new Line();
            obInitLine(m_RotationLine, m_HotSpot.X + m_Size / 2, m_HotSpot.X + m_Size / 2 - RotationLineLength, m_HotSpot.Y, m_HotSpot.Y);
            // Starts hidden to match the dead band, since both angles start at zero.
            m_RotationLine.Visibility = System.Windows.Visibility.Hidden;

            m_RotationLineOutline = new Line();
            obInitLineOutline(m_RotationLineOutline, m_RotationLine, m_HotSpot.X + m_Size / 2, m_HotSpot.X + m_Size / 2 - RotationLineLength - m_StrokeThickness, m_HotSpot.Y, m_HotSpot.Y);



            // bottom marker
            m_BottomPipeMarker         = new Ellipse();
            obInitShape(m_BottomPipeMarker, 8, 8);
            m_BottomPipeMarker.Stroke  = Brushes.Red;
            m_BottomPipeMarker.Fill    = Brushes.Red;
            // The initial offset places the marker at 80% of the radius below the centre, the same
            // spot SetPanTiltRotate computes for rotate 0.
            obMoveCenterToHotSpot(m_BottomPipeMarker, 0, m_Size / 2 * 0.8);

            // textbox for pan tilt rotate
            m_TViewDirection = new TextBlock();
            // The start text uses the rotate/pan layout shown inside the dead band.
            m_TViewDirection.Text       = "R: 000°\r\nP: 000°";
            m_TViewDirection.FontFamily = new FontFamily("Courier New");
            m_TViewDirection.Foreground = m_DrawBrush;
            
            var boo      = new SolidColorBrush(System.Windows.Media.Colors.Black);
            boo.Opacity  = 1.0;
            m_TViewDirection.Foreground = boo;
            m_TViewDirection.Background = null;              

            // The starting size of 15 points reads back through GetProperty as 150.
            m_TViewDirection.FontSize   = 15;
            m_TViewDirection.FontWeight = FontWeights.Bold;
            m_TViewDirection.Padding    = new Thickness(1);
            Canvas.SetTop(m_TViewDirection,  m_HotSpot.X + m_PipeCircle.Height / 2 + 14); 
            Canvas.SetLeft(m_TViewDirection, m_DrawArea.Width / 2 - 35);



            // center
            m_RotateCenterMarker = new Ellipse();             
            obInitShape(m_RotateCenterMarker, 8, 8);
            m_RotateCenterMarker.StrokeThickness = 2;
            m_RotateCenterMarker.Fill = Brushes.Green;
            obMove(m_RotateCenterMarker, Canvas.GetLeft(m_Spot) + m_RotateSpot.CenterX - m_RotateCenterMarker.Width / 2, Canvas.GetTop(m_Spot) + m_RotateSpot.CenterY - m_RotateCenterMarker.Height / 2);



            // add all items to canvas
            m_DrawArea.Children.Add(m_PipeCircleOutline);
            // The outlines go in before their shapes so they are drawn beneath. The text is added
            // last so it draws over everything else.
            m_DrawArea.Children.Add(m_PipeCircle);
            m_DrawArea.Children.Add(m_RotationLineOutline);
            m_DrawArea.Children.Add(m_RotationLine);
            m_DrawArea.Children.Add(m_SpotOutline);
            m_DrawArea.Children.Add(m_Spot);
            m_DrawArea.Children.Add(m_BottomPipeMarker);
            m_DrawArea.Children.Add(m_RotateCenterMarker);
            m_DrawArea.Children.Add(m_TViewDirection);

            // measure and arrange text and center marker
            obMeasureAndArrange();

            // Add Hotspot-Marker
            AddHotspotMarker();
          }

        #endregion


        }    // class OSDViewDirection
  }
