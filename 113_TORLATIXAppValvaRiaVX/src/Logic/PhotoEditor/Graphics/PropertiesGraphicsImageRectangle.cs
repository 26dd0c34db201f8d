/*
 * Snapshot of an image rectangle holding its bounds, rotation, image, Id, scale and selection, all
 * copied by the constructor. CreateGraphics rebuilds a GraphicsImageRectangle from these values.
 * ImageSerialized stands in for the image in XML as PNG bytes.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.IO;
using System.Xml.Serialization;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Graphics
{
    public class PropertiesGraphicsImageRectangle : PropertiesGraphicsBase
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It starts with a rotation angle of 0
        /// and the default point as the center.
        /// </summary>
        public PropertiesGraphicsImageRectangle() : base(0,default(Point)) { }

        public PropertiesGraphicsImageRectangle(GraphicsImageRectangle image) : base(image.RotationAngle, image.RotationCenter)
        {
            if (image == null) throw new ArgumentNullException("image cannot be null");

            Left = image.Left;
            Top = image.Top;
            Right = image.Right;
            Bottom = image.Bottom;
            ID = image.Id;
            Image = image.Image;
            actualScale = image.ActualScale;
            selected = image.IsSelected;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }

        public override GraphicsBase CreateGraphics()
        {
            GraphicsBase graphicsObjectClone = new GraphicsImageRectangle(Left, Top, Right, Bottom, actualScale, Image, RotationAngle, RotationCenter);
            // An ID of 0 means no Id was carried over, as after XML loading, where ID is ignored.
            // The rebuilt object's Id and selection are then left as its constructor set them.
            if (ID != 0)
            {
                graphicsObjectClone.Id = ID;
                graphicsObjectClone.IsSelected = selected;
            }
            return graphicsObjectClone;
        }

        [XmlIgnore]
        public BitmapImage Image { get; set; }

        /// <summary>
        /// Encodes the image as a single PNG frame for XML. A null image writes null, and reading
        /// null clears the image.
        /// </summary>
        [XmlElement("Image")]
        public byte[] ImageSerialized
        {
            get
            {
                if (Image == null) return null;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create((BitmapSource)Image));
                    encoder.Save(memoryStream);
                    return memoryStream.ToArray();
                }
            }

            set
            {
                if (value == null)
                {
                    Image = null;
                    return;
                }
                using (MemoryStream memoryStream = new MemoryStream(value))
                {
                    BitmapImage bi = new BitmapImage();
                    bi.BeginInit();
                    // OnLoad reads the whole stream during EndInit, so the bitmap stays usable
                    // after the using block disposes the stream.
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    bi.StreamSource = memoryStream;
                    bi.EndInit();
                    Image = bi;
                }
            }
        }
    }
}
