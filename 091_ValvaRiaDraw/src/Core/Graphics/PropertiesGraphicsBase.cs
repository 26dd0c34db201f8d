/*
 * Base of the XML-serializable snapshots of drawing objects. Each subclass copies a live graphic
 * in its constructor and rebuilds one in CreateGraphics; ID, selection and scale stay out of the
 * XML and only last in memory. Scale applies to the rotation center here, then passes on to the
 * subclass's own geometry.
 */
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using ValvaRia.Draw.Core.FillStyles;
using ValvaRia.Draw.Extensions;

namespace ValvaRia.Draw.Core.Graphics
{
    public abstract class PropertiesGraphicsBase
    {
        /// <summary>
        /// XmlIgnore keeps these three fields out of saved files; they only carry state within one
        /// session, for example through undo or copy.
        /// </summary>
        [XmlIgnore]
        internal int ID;
        [XmlIgnore]
        internal bool selected;
        [XmlIgnore]
        internal double actualScale;

        public double RotationAngle { get; set; }
        public Point RotationCenter { get; set; }

        public abstract GraphicsBase CreateGraphics();

        /// <summary>
        /// The rotation center is scaled before the subclass geometry; RotationAngle stays the same
        /// because an angle does not change when distances are scaled.
        /// </summary>
        public void Scale(double scale)
        {
            RotationCenter = RotationCenter.Scale(scale);
            ScaleInternal(scale);
        }

        protected PropertiesGraphicsBase(double rotationAngle, Point rotationCenter)
        {
            RotationAngle = rotationAngle;
            RotationCenter = rotationCenter;
        }

        protected abstract void ScaleInternal(double scale);

        /// <summary>
        /// Deep copy through an XML round trip. A serializer built for the base type can write and
        /// read every subtype listed in its XmlInclude attributes, so the copy keeps the concrete
        /// style; null in gives null out.
        /// </summary>
        protected static PropertiesFillBrush CopyFillStyle(PropertiesFillBrush source)
        {
            if (source == null)
            {
                return null;
            }
            XmlSerializer serializer = new XmlSerializer(typeof(PropertiesFillBrush));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, source);
                using (StringReader reader = new StringReader(writer.ToString()))
                {
                    return (PropertiesFillBrush)serializer.Deserialize(reader);
                }
            }
        }
    }
}
