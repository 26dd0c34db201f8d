/*
 * Generic XML storage for settings objects: derived classes call SaveSettings to write an object
 * to a file and RestoreSettings to read it back as T. Both methods swallow every exception, so a
 * failed save does nothing and a failed restore returns null.
 */
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Xml;

namespace TORLATIX.Core
{
    public class SettingsHelper<T>
        where T : class
    {

        #region Öffentliche Methode

        protected static void SaveSettings(T settings,
            string fileName)
        {

            // Gehe einen Umweg über ein MemoryStream und einen XmlDocument,
            // um effiziente schreiben zu können und bei der Serialisierung
            // eine XmlDeclaration und einen XmlNamespace zu verhindern.
            var xmlDoc = new XmlDocument();
            var serializer = new XmlSerializer(settings.GetType());

            using (var stream = new MemoryStream())
            {
                try
                {
                    serializer.Serialize(stream, settings);
                    // Rewinds the stream after serializing; without this, XmlDocument.Load would
                    // start at the end and fail.
                    stream.Position = 0L;
                    xmlDoc.Load(stream);
                    xmlDoc.Save(fileName);
                }
                catch { }
                finally
                {
                    stream.Close();
                }
            }
        }

        protected static T RestoreSettings(string fileName)
        {

            // A blank path or a missing file returns null at once; null also results from any load
            // or deserialization failure.
            if (string.IsNullOrWhiteSpace(fileName)
                || !File.Exists(fileName))
                return null;

            T settings = null;

            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(fileName);

                using (var reader = new StringReader(xmlDoc.OuterXml))
                {
                    var serializer = new XmlSerializer(typeof(T));

                    using (var xreader = new XmlTextReader(reader))
                    {
                        // The second reader refuses DTDs and resolves no external resources; the
                        // "as T" cast turns a wrongly typed result into null.
                        xreader.DtdProcessing = DtdProcessing.Prohibit;
                        xreader.XmlResolver = null;
                        settings = serializer.Deserialize(xreader) as T;
                        xreader.Close();
                    }
                    reader.Close();
                }
            }
            catch
            {
            }

            return settings;
        }

        #endregion

    }
}
