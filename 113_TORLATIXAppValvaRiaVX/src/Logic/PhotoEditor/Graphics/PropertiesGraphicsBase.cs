/*
 * Serializable snapshot of a drawing object, from which CreateGraphics rebuilds a live object.
 * Rotation is written to XML. Id, selection and scale are XmlIgnore, so after an XML round trip
 * they keep their default values.
 */
using System.Xml.Serialization;
using System.Windows;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics
{
    public abstract class PropertiesGraphicsBase
    {
        public double RotationAngle { get; set; }
        public Point RotationCenter { get; set; }

        [XmlIgnore]
        internal int ID;

        [XmlIgnore]
        internal bool selected;

        [XmlIgnore]
        internal double actualScale;

        protected PropertiesGraphicsBase(double rotationAngle, Point rotationCenter)
        {
            RotationAngle = rotationAngle;
            RotationCenter = rotationCenter;
        }

        public abstract GraphicsBase CreateGraphics();
    }
}
