using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using static TORLATIX.Core.clsLogging;
using static TORLATIX.Core.clsCore;

namespace TORLATIX.Tech.WPF
{
    /// <summary>
    /// an path object for adding to layout
    /// </summary>
    public class OSDPath : WPFOSDObject
    {
        /// <summary>
        /// Prefix of the config section name; renaming it orphans saved layouts.
        /// </summary>
        private const string CLASS_NAME = nameof(OSDPath);     // for debugging

        #region fields

        /// <summary>
        /// Has no separate outline shape, so only stroke thickness is handled here.
        /// </summary>
        private Path myPath;

        #endregion fields

        #region constructor

        /// <summary>
        /// constructor for OSD path
        /// </summary>
        /// <param name="name">object name</param>
        public OSDPath(string name) : base(name)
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
            // Only stroke thickness is handled here; size, outline and rotation are left to the
            // base class.
            switch (propID)
            {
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
                case OSDProp.StrokeThickness:    // no boundaries - it will be set when first called
                    m_StrokeThickness = ivalue;
                    // The stored value is applied at once, so the drawn path and a later save
                    // always agree.
                    myPath.StrokeThickness = m_StrokeThickness;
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
                myPath.Stroke = m_DrawBrush;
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
                myPath.Fill = m_BackBrush;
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

            // Only the common settings are stored; the geometry is rebuilt from code on every
            // creation.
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

        #region object creation

        /// <summary>
        /// Create the object when the instance is created.
        /// </summary>
        private void CreateObject()
        {
            WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Instantiate,
                enmClassTypes.OSDTool, CLASS_NAME, nameof(CreateObject), "Creating instance");

            // new
            myPath = new Path();

            // Set Path properties
            myPath.Stroke = m_DrawBrush;
            myPath.Fill = m_BackBrush;
            myPath.StrokeThickness = m_StrokeThickness;
            myPath.HorizontalAlignment = HorizontalAlignment.Left;
            myPath.VerticalAlignment = VerticalAlignment.Center;

            // Create an ellipse geometry shape.
            EllipseGeometry myEllipseGeometry = new EllipseGeometry();
            // A 25 pixel radius circle centred on (50,50) covers 25 to 75 on both axes.
            myEllipseGeometry.Center = new Point(50, 50);
            myEllipseGeometry.RadiusX = 25;
            myEllipseGeometry.RadiusY = 25;

            // Create a rectangle geometry shape.
            RectangleGeometry myRectGeometry = new RectangleGeometry();
            // The square spans 20 to 50, so it only partly overlaps the circle.
            myRectGeometry.Rect = new Rect(20, 20, 30, 30);

            // Create a GeometryGroup to contain the ellipse 
            // and rectangle geometry shapes.
            GeometryGroup myGeometryGroup = new GeometryGroup();
            // With even-odd fill the overlap of circle and square is left unfilled.
            myGeometryGroup.FillRule = FillRule.EvenOdd;
            myGeometryGroup.Children.Add(myEllipseGeometry);
            myGeometryGroup.Children.Add(myRectGeometry);

            // Set the paths shape to the geometry group.
            myPath.Data = myGeometryGroup;

            // The path is added before the hotspot marker so the marker is drawn on top.
            this.m_DrawArea.Children.Add(myPath);
            AddHotspotMarker();
        }
        #endregion object creation
    }
}
