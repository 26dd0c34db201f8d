using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using static TORLATIX.Core.clsLogging;
using static TORLATIX.Core.clsCore;

namespace TORLATIX.Tech.WPF
{
    /// <summary>
    /// an polyline object for adding to layout
    /// </summary>
    public class OSDPolyline : WPFOSDObject
    {
        /// <summary>
        /// Prefix of the config section name; renaming it orphans saved layouts.
        /// </summary>
        private const string CLASS_NAME = nameof(OSDPolyline);     // for debugging

        #region fields

        /// <summary>
        /// Has no separate outline shape, so only stroke thickness is handled here.
        /// </summary>
        private Polyline m_PolyLine;

        #endregion fields

        #region constructor

        /// <summary>
        /// constructor for OSD polyline
        /// </summary>
        /// <param name="name">object name</param>
        public OSDPolyline(string name) : base(name)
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
                    // The stored value is applied at once, so the drawn line and a later save
                    // always agree.
                    m_PolyLine.StrokeThickness = m_StrokeThickness;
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
                m_PolyLine.Stroke = m_DrawBrush;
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
                // A polyline fill closes the area between its first and last points, so the back
                // colour can show.
                m_PolyLine.Fill = m_BackBrush;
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

            // Only the common settings are stored; the points are rebuilt from code on every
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
            WriteForcedMsg( enmMsgTypes.Instantiate,
                enmClassTypes.OSDTool, CLASS_NAME, nameof(CreateObject), "Creating instance");

            m_PolyLine = new Polyline();

            m_PolyLine.Stroke = m_DrawBrush;
            m_PolyLine.Fill = m_BackBrush;
            m_PolyLine.StrokeThickness = m_StrokeThickness;
            m_PolyLine.HorizontalAlignment = HorizontalAlignment.Left;
            m_PolyLine.VerticalAlignment = VerticalAlignment.Center;
            // With even-odd fill, areas where the line crosses itself are left unfilled.
            m_PolyLine.FillRule = FillRule.EvenOdd;


            // Set Polyline.Points properties
            Point Point1 = new Point(1, 50);
            Point Point2 = new Point(10, 70);
            Point Point3 = new Point(20, 40);
            Point Point4 = new Point(30, 75);
            Point Point5 = new Point(50, 40);
            PointCollection myPointCollection = new PointCollection();
            myPointCollection.Add(Point1);
            myPointCollection.Add(Point2);
            myPointCollection.Add(Point3);
            myPointCollection.Add(Point4);
            myPointCollection.Add(Point5);

            m_PolyLine.Points = myPointCollection;

            // The line is added before the hotspot marker so the marker is drawn on top.
            this.m_DrawArea.Children.Add(m_PolyLine);
            AddHotspotMarker();
        }
        #endregion object creation
    }
}
