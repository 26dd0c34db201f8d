/*
 * Snapshot of an image placed in a rectangle. The bounds and rotation serialize as usual, but the
 * picture itself is written through ImageSerialized as PNG bytes, because an ImageSource cannot be
 * written to XML directly. Loading decodes the bytes back into a BitmapImage, and CreateGraphics
 * passes that to a new GraphicsImageRectangle.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace ValvaRia.Draw.Core.Graphics
{
    public class PropertiesGraphicsImageRectangle : PropertiesGraphicsBase
    {
        public double Left
        {
            get;
            set;
        }

        public double Top
        {
            get;
            set;
        }

        public double Right
        {
            get;
            set;
        }

        public double Bottom
        {
            get;
            set;
        }

        /// <summary>
        /// Kept in memory only; ImageSerialized below is its stored form under the element name
        /// "Image".
        /// </summary>
        [XmlIgnore]
        public ImageSource Image { get; set; }

        [XmlElement("Image")]
        public byte[] ImageSerialized
        {
            // Encodes to PNG on each read of the property; the cast means Image must be a
            // BitmapImage, and any other ImageSource type throws InvalidCastException.
            get
            {
                if (Image == null)
                    return null;
                using (MemoryStream memStream = new MemoryStream())
                {
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create((BitmapImage)Image));
                    encoder.Save(memStream);
                    return memStream.ToArray();
                };
            }
            // A null or missing element clears the image instead of decoding anything.
            set
            {
                if (value == null)
                {
                    Image = null;
                    return;
                }
                using (MemoryStream memStream = new MemoryStream(value))
                {
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    // OnLoad reads the whole stream during EndInit, so the image stays usable
                    // after the using block disposes the MemoryStream.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = memStream;
                    image.EndInit();
                    Image = image;
                }
            }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// fills in the properties.
        /// </summary>
        public PropertiesGraphicsImageRectangle() : base(0, new Point())
        {

        }

        public PropertiesGraphicsImageRectangle(GraphicsImageRectangle image) : base(image.RotationAngle, image.RotationCenter)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image cannot be null");
            }

            Left = image.Left;
            Top = image.Top;
            Right = image.Right;
            Bottom = image.Bottom;
            ID = image.Id;
            Image = image.Image;
            this.actualScale = image.ActualScale;
            selected = image.IsSelected;
        }

        /// <summary>
        /// The rebuilt rectangle gets the same Image instance the snapshot holds.
        /// </summary>
        public override GraphicsBase CreateGraphics()
        {
            GraphicsBase rect = new GraphicsImageRectangle(Left, Top, Right, Bottom, actualScale, Image, RotationAngle, RotationCenter);

            // ID and selection come back only when one was recorded; a value of 0 leaves the new
            // object's defaults.
            if (ID != 0)
            {
                rect.Id = ID;
                rect.IsSelected = selected;
            }

            return rect;
        }

        /// <summary>
        /// Only the bounds scale; the bitmap is stretched to the new rectangle, not resampled here.
        /// </summary>
        protected override void ScaleInternal(double scale)
        {
            Left = Left * scale;
            Right = Right * scale;
            Bottom = Bottom * scale;
            Top = Top * scale;
        }
    }
}
