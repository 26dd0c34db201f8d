// Stand-in for the live video's text recognition engine (reading the distance counter off a video
// frame): no recognition engine is part of this build, so a frame is always reported as not read and
// the distance stays as entered. Its settings (on/off) are real and kept in the OCR config folder.
using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.OCR
{
    /// <summary>
    /// Reads the distance shown on a video frame (Obs1, when the settings switch it on); the
    /// context the main window loads at start holds those settings.
    /// </summary>
    public class OCR : IDisposable
    {
        public static OCRContext Context { get; set; }

        private readonly Bitmap m_Image;

        public OCR(Bitmap image)
        {
            m_Image = image;
        }

        public bool IsConverted { get; private set; }

        public double Result { get; private set; }

        /// <summary>No recognition engine: the frame is not read (IsConverted stays false).</summary>
        public void Process()
        {
            IsConverted = false;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The text recognition's settings, kept as OCRContext.xml in its configuration folder.</summary>
    public class OCRContext
    {
        private const string FILE_NAME = "OCRContext.xml";

        /// <summary>Whether an observation's distance is read off the video frame.</summary>
        public bool Activate { get; set; }

        [XmlIgnore]
        public string ConfigFolder { get; private set; }

        public static OCRContext Deserialize(string configFolder)
        {
            var file = Path.Combine(configFolder, FILE_NAME);
            OCRContext context = new OCRContext();
            if (File.Exists(file))
            {
                using (var stream = File.OpenRead(file))
                    context = (OCRContext)new XmlSerializer(typeof(OCRContext)).Deserialize(stream);
            }
            context.ConfigFolder = configFolder;
            return context;
        }

        public void Serialize()
        {
            Directory.CreateDirectory(ConfigFolder);
            using (var stream = File.Create(Path.Combine(ConfigFolder, FILE_NAME)))
                new XmlSerializer(typeof(OCRContext)).Serialize(stream, this);
        }
    }
}
