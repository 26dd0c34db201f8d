using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using static TORLATIX.Core.clsLogging;
using static TORLATIX.Core.clsCore;

namespace TORLATIX.Tech.WPF
{
    /// <summary>
    /// an circle object for adding to layout
    /// </summary>
    public class OSDCircle : WPFOSDObject
    {
        /// <summary>
        /// Prefix of the config section name; renaming it orphans saved layouts.
        /// </summary>
        private const string CLASS_NAME = nameof(OSDCircle);     // for debugging

        #region fields

        /// <summary>
        /// The filled circle, drawn above the wider outline circle so the outline shows as a rim.
        /// </summary>
        private Ellipse m_Ellipse1;
        private Ellipse m_Ellipse1Outline;

        #endregion fields

        #region constructor

        /// <summary>
        /// constructor for OSD circle
        /// </summary>
        /// <param name="name">object name</param>
        public OSDCircle(string name) : base(name)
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
            // No rotation is offered, since turning a circle about its centre changes nothing.
            switch (propID)
            {
                case OSDProp.Size:          // no boundaries - it will be set when first called
                case OSDProp.Outlined:          // defautl
                case OSDProp.StrokeThickness:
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
                    // The outline is hidden rather than collapsed, so it keeps its size and
                    // position while switched off.
                    m_Ellipse1Outline.Visibility = (m_IsOutlined) ? Visibility.Visible : Visibility.Hidden;
                    break;

                case OSDProp.StrokeThickness:    // no boundaries - it will be set when first called
                    m_StrokeThickness = ivalue;
                    m_Ellipse1.StrokeThickness = m_StrokeThickness;
                    // The outline stroke is the shape stroke plus the outline thickness, e.g. 3 +
                    // 2 = 5.
                    m_Ellipse1Outline.StrokeThickness = m_Ellipse1.StrokeThickness + m_OutlineThickness;
                    // The outline grows by the stroke difference, e.g. 30 + 5 - 3 = 32 pixels
                    // wide.
                    m_Ellipse1Outline.Width = m_Ellipse1.Width + m_Ellipse1Outline.StrokeThickness - m_Ellipse1.StrokeThickness;
                    m_Ellipse1Outline.Height = m_Ellipse1.Height + m_Ellipse1Outline.StrokeThickness - m_Ellipse1.StrokeThickness;
                    break;

                case OSDProp.OutlineThickness:    // no boundaries - it will be set when first called
                    m_OutlineThickness = ivalue;
                    m_Ellipse1Outline.StrokeThickness = m_Ellipse1.StrokeThickness + m_OutlineThickness;
                    m_Ellipse1Outline.Width = m_Ellipse1.Width + m_Ellipse1Outline.StrokeThickness - m_Ellipse1.StrokeThickness;
                    m_Ellipse1Outline.Height = m_Ellipse1.Height + m_Ellipse1Outline.StrokeThickness - m_Ellipse1.StrokeThickness;
                    // Resizing at the current size centres both circles on the hotspot again after
                    // the outline grows.
                    SetSize(m_Size);
                    break;

                default:
                    return base.SetProperty(propID, ivalue, ovalue);
            }

            return true;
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
                m_Ellipse1Outline.Stroke = m_DrawBrushOutline;
                m_Ellipse1.Stroke = m_DrawBrush;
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
                m_Ellipse1.Fill = m_BackBrush;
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

            // Only the common settings are stored; a circle has no settings of its own.
            SaveConfigCommon(cfg, sect);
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
        }

        #endregion methods

        /// <summary>
        /// keep Hotspot on center of ellipse (in any state)
        /// </summary>
        private void SetSize(double size)
        {
            // Sizes below 10 are raised to 10, e.g. a request for 4 gives a 10 pixel circle.
            if (size < 10) size = 10;   //min 10 pixels or there's an exception
            m_Size = size;

            // set ellipse sizes
            obSetShapeSize(m_Ellipse1, m_Ellipse1Outline, size, size);

            //center outline on hotspot
            obMoveCenterToHotSpot(m_Ellipse1Outline);

            //center ellipse on hotspot
            obMoveCenterToHotSpot(m_Ellipse1);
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

            m_Ellipse1 = new Ellipse();
            obInitShape(m_Ellipse1, m_Size, m_Size);

            obMoveCenterToHotSpot(m_Ellipse1);


            m_Ellipse1Outline = new Ellipse();
            // The outline takes its size from the circle, so the circle must be set up first.
            obInitShapeOutline(m_Ellipse1Outline, m_Ellipse1, true);

            obMoveCenterToHotSpot(m_Ellipse1Outline);

            // The outline is added first so it is drawn behind the circle.
            this.m_DrawArea.Children.Add(m_Ellipse1Outline);
            this.m_DrawArea.Children.Add(m_Ellipse1);
            AddHotspotMarker();
        }
        #endregion object creation
    }
}
