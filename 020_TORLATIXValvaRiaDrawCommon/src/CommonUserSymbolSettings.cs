/*
 * Describes one user symbol from the settings XML: a key attribute, a name, user translations, an
 * SVG string and a legend image. LegendImage is skipped by the serializer, and ImageSerialized
 * converts it to and from PNG bytes so the picture is written to the Image element.
 */
using System.IO;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Draw.Common
{
    [XmlRoot("UserSymbolSettings")]
    public class CommonUserSymbolSettings
    {
        [XmlAttribute("key")]
        public string SymbolKey { get; set; }

        /// <summary>
        /// Settings.GetSymbolSettings overwrites this after deserializing with the translated text
        /// for SymbolKey.
        /// </summary>
        public string SymbolName { get; set; }

        public System.Collections.Generic.HashSet<UserTranslation> UserTranslations { get; set; }

        [XmlElement("Svg")]
        public string SvgBase64 { get; set; }

        [XmlIgnore]
        public BitmapSource LegendImage { get; set; }

        [XmlElement("Image")]
        public byte[] ImageSerialized
        {
            get
            {
                // With no image the getter returns null, and a null value in the setter clears the
                // image.
                if (LegendImage == null)
                {
                    return null;
                }

                using (var ms = new MemoryStream())
                {
                    var encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(LegendImage));
                    encoder.Save(ms);
                    return ms.ToArray();
                }
            }
            set
            {
                if (value == null)
                {
                    LegendImage = null;
                    return;
                }

                using (var ms = new MemoryStream(value))
                {
                    var image = new BitmapImage();
                    image.BeginInit();
                    // OnLoad makes the decoder read every byte during EndInit, so the image stays
                    // usable after the using block disposes the stream.
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = ms;
                    image.EndInit();
                    LegendImage = image;
                }
            }
        }
    }
}
