/*
 * Wraps the canvas graphics as an XML-serializable array of property objects under a Graphics root
 * element. Building from a VisualCollection converts each item with CreateSerializedObject, in
 * collection order. The parameterless constructor and the Graphics setter let XmlSerializer
 * rebuild the array on reading.
 */
using System;
using System.Windows.Media;
using System.Xml.Serialization;
using ValvaRia.Draw.Core.Graphics;

namespace ValvaRia.Draw.Core
{
    [XmlRoot("Graphics")]
    public class SerializationHelper
    {
        private PropertiesGraphicsBase[] graphics;

        public SerializationHelper()
        {
        }

        /// <summary>
        /// Every element is cast to GraphicsBase, so any other visual throws InvalidCastException.
        /// A null collection throws ArgumentNullException.
        /// </summary>
        public SerializationHelper(VisualCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException("collection");

            graphics = new PropertiesGraphicsBase[collection.Count];

            int i = 0;
            foreach (GraphicsBase graphicsBase in collection)
            {
                graphics[i++] = graphicsBase.CreateSerializedObject();
            }
        }

        /// <summary>
        /// XmlSerializer only handles array elements whose concrete type appears in this list. A
        /// new properties class must be added here, or serializing it fails.
        /// </summary>
        [XmlArrayItem(typeof(PropertiesGraphicsEllipse))]
        [XmlArrayItem(typeof(PropertiesGraphicsLine))]
        [XmlArrayItem(typeof(PropertiesGraphicsPencil))]
        [XmlArrayItem(typeof(PropertiesGraphicsRectangle))]
        [XmlArrayItem(typeof(PropertiesGraphicsText))]
        [XmlArrayItem(typeof(PropertiesGraphicsImageRectangle))]
        [XmlArrayItem(typeof(PropertiesGraphicsGroupRectangle))]
        [XmlArrayItem(typeof(PropertiesGraphicsSvgRectangle))]
        [XmlArrayItem(typeof(PropertiesGraphicsPolygon))]
        [XmlArrayItem(typeof(PropertiesGraphicsPolyline))]
        [XmlArrayItem(typeof(PropertiesGraphicsArc))]
        [XmlArrayItem(typeof(PropertiesFreehandPolygon))]
        [XmlArrayItem(typeof(PropertiesGraphicsSector))]
        [XmlArrayItem(typeof(PropertiesGraphicsChord))]
        public PropertiesGraphicsBase[] Graphics
        {
            get { return graphics; }
            set { graphics = value; }
        }
    }
}
