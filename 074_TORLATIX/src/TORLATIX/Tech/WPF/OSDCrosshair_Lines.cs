/*
 * Draws a crosshair as one vertical and one horizontal WPF line, each over a wider outline line,
 * on the base class's draw area. The constructor builds the shapes once, and SetProperty then
 * changes them. Size moves the line ends around the hotspot, Outlined shows or hides the outline
 * lines, and StrokeThickness resizes both strokes. The colour setters copy the base class brushes
 * onto the lines. Saving and loading only pass a per-layout section name to the base class's
 * common config routines.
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
    public class OSDCrosshair_Lines : WPFOSDObject
      {


        #region VARIABLES and INIT

        private const String CLASS_NAME = "OSDCrosshairLines";
        /// <summary>
        /// Scale factors on the size value, so the vertical arm reaches 0.6 of the horizontal arm's
        /// extent; size 50 gives half-lengths of 30 vertically and 50 horizontally.
        /// </summary>
        private const double VERT_FACTOR = 0.6;
        private const double HOR_FACTOR  = 1;

        /// <summary>
        /// Each visible line has an outline partner drawn beneath it, with a wider stroke and
        /// longer ends, so that it shows as a border around the main line.
        /// </summary>
        private Line m_LineV;
        private Line m_LineVOutline;
        private Line m_LineH;
        private Line m_LineHOutline;

        #endregion

        #region Interface to OSDObject


        // ============================================================================
        // constructor for OSD Object: init all members, creates all objects incl.
        //                             HotSpot-Markers
        // ============================================================================
        public OSDCrosshair_Lines(String name)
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
            // Only the three properties that SetProperty handles itself are claimed here; the base
            // class answers every other id.
            switch (propID)
              {
                case OSDProp.Size:
                case OSDProp.Outlined:
                case OSDProp.StrokeThickness:
                    return true;

                default:
                    return base.CheckProperty( propID);
              }
          }


        // ============================================================================
        // SetProperty(): set general Properties of objects, such as
        //                size, position, linestyle, etc
        // ============================================================================
        public override Boolean SetProperty(OSDProp propID, int ivalue, Object ovalue)
          {
            switch (propID)
              {
                case OSDProp.Size:
                    SetSize(ivalue);
                    break;

                case OSDProp.Outlined:
                    // Any non-zero value turns outlining on. The outline lines are hidden, not
                    // removed, so SetSize and StrokeThickness keep their geometry current while
                    // they are invisible.
                    m_IsOutlined = (ivalue!=0) ? true : false;
                    m_LineVOutline.Visibility = m_IsOutlined ? Visibility.Visible : Visibility.Hidden;
                    m_LineHOutline.Visibility = m_IsOutlined ? Visibility.Visible : Visibility.Hidden;
                    break;


                case OSDProp.StrokeThickness:
                    // The outline stroke is the main stroke plus m_OutlineThickness, and both
                    // lines share one centre line, so the border shows half the extra on each
                    // side. A stroke of 3 with an outline thickness of 2 gives an outline stroke
                    // of 5 and a 1-pixel border.
                    m_StrokeThickness = ivalue;

                    // line thickness
                    m_LineV.StrokeThickness        = m_StrokeThickness;
                    m_LineH.StrokeThickness        = m_StrokeThickness;

                    // outline
                    m_LineVOutline.StrokeThickness = m_LineV.StrokeThickness + m_OutlineThickness;
                    m_LineHOutline.StrokeThickness = m_LineH.StrokeThickness + m_OutlineThickness;
                    break;


                // Unhandled ids return whatever the base class returns; ids handled here always
                // report true.
                default:
                    return base.SetProperty(propID, ivalue, ovalue);
              }
                return true;
          }


        #endregion
        #region Interface for Background/Draw Color

        // ============================================================================
        // Object Color - Property
        // overrriden set function to change color of canvas-drawings
        // ============================================================================
        internal override Color DrawColor
          {
            get  { return base.DrawColor; }

            // The base setter runs first, and m_DrawBrush and m_DrawBrushOutline are read only
            // after it. The lines therefore get whatever brushes the base holds once the new
            // colour is applied.
            set
              {
                // control outline depents on draw color
                base.DrawColor  = value;

                // change further colors
                m_LineVOutline.Stroke = m_DrawBrushOutline;
                m_LineV.Stroke        = m_DrawBrush;

                m_LineHOutline.Stroke = m_DrawBrushOutline;
                m_LineH.Stroke        = m_DrawBrush;
              }
          }


        // ============================================================================
        // Object BackColor - Property
        // overrriden set function to change BackColor of canvas-drawings
        // ============================================================================
        internal override Color BackColor
          {
            get { return base.BackColor; }

            set
              {
                // control outline depents on fill color
                base.BackColor    = value;

                // change further colors
               m_LineV.Fill       = m_BackBrush;
               m_LineH.Fill       = m_BackBrush;
              }
          }

        #endregion

        #region Config-Save & Load


        // ============================================================================
        // SaveConfig(): Saving properties into Config-Object
        // ============================================================================
        public override void SaveConfig(clsConfiguration cfg, String layout)
          {
            // The section is the class tag plus the layout name, e.g. layout "1" gives
            // "OSDCrosshairLines1". LoadConfig builds the same string, so both must stay in step
            // or saved settings are not found.
            String section = CLASS_NAME + layout;

            SaveConfigCommon(cfg, section);

            
            // nothing else to do for line
            }
        


        
        /// <summary>
        /// Reads back the section written by SaveConfig. All stored settings are handled by the
        /// base class's common loader.
        /// </summary>
        public override void LoadConfig(clsConfiguration cfg, String layout)
          {
            String section = CLASS_NAME + layout;

            LoadConfigCommon(cfg, section);

            // nothing else to do for line

          }
        #endregion

        #region internal functions

        // vertical and horizontal crosshair lines
        private void SetSize(int size)
          {
            // Sizes below 20 are raised to 20, so the crosshair never shrinks to a point or flips
            // for zero or negative input.
            if (size < 20)
                size = 20;

            // Size acts as a half-length around the hotspot. Size 50 at hotspot (100,100) puts the
            // vertical line at y 70..130 and the horizontal line at x 50..150.
            double center_X = m_HotSpot.X;
            double center_Y = m_HotSpot.Y;

            // setting crosshair
            m_LineV.Y1 		      = center_Y - size * VERT_FACTOR;
            m_LineV.Y2		      = center_Y + size * VERT_FACTOR;
            // Outline ends reach half the outline thickness beyond the main line ends, so the
            // border also covers the line tips. With thickness 2, the vertical outline spans
            // 69..131 in the example above.
            m_LineVOutline.Y1	  = center_Y - size * VERT_FACTOR - m_OutlineThickness / 2;
            m_LineVOutline.Y2	  = center_Y + size * VERT_FACTOR + m_OutlineThickness / 2;
     
            m_LineH.X1 		      = center_X - size * HOR_FACTOR;
            m_LineH.X2 		      = center_X + size * HOR_FACTOR;
            m_LineHOutline.X1     = center_X - size * HOR_FACTOR  - m_OutlineThickness / 2;
            m_LineHOutline.X2     = center_X + size * HOR_FACTOR  + m_OutlineThickness / 2;
          }

        // create objects
        private void CreateObject()
          {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.VERBOSE, clsCore.enmClassTypes.OBJ, CLASS_NAME, "CreateObject", "Creating instance");


            // create main mask
            // crosshair
            m_LineV = new Line();
            // Start values are ±0.5 × CONST_SIZE scaled by each axis factor and zero on the other
            // axis. SetSize later overwrites the varying pair with hotspot-based coordinates.
            obInitLineCenter(m_LineV, 0, 0, -0.5 * CONST_SIZE * VERT_FACTOR, 0.5 * CONST_SIZE * VERT_FACTOR);
            
            m_LineH = new Line();
            obInitLineCenter(m_LineH, -0.5 * CONST_SIZE * HOR_FACTOR, 0.5 * CONST_SIZE * HOR_FACTOR, 0, 0);
            

            // The outlines are created after the main lines because each one is initialised from
            // its main line.
            m_LineVOutline = new Line();
            obInitLineOutlineCenter(m_LineVOutline, m_LineV, 0, 0, -0.5 * CONST_SIZE * VERT_FACTOR - m_OutlineThickness / 2, 0.5 * CONST_SIZE * VERT_FACTOR + m_OutlineThickness / 2);

            m_LineHOutline = new Line();
            obInitLineOutlineCenter(m_LineHOutline, m_LineH, -0.5 * CONST_SIZE * HOR_FACTOR  - m_OutlineThickness / 2, 0.5* CONST_SIZE * HOR_FACTOR  + m_OutlineThickness / 2, 0, 0);
            
            // The outlines are added before the main lines, so the Canvas draws them underneath
            // and only their wider edges stay visible.
            m_DrawArea.Children.Add(m_LineVOutline);
            m_DrawArea.Children.Add(m_LineHOutline);

            m_DrawArea.Children.Add(m_LineV);
            m_DrawArea.Children.Add(m_LineH);

            // Add Hotspot-Marker
            AddHotspotMarker();
          }

        #endregion
        


      }    // class OSDCrosshair_Lines
  }
