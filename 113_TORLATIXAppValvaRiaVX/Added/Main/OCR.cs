namespace TORLATIX.ValvaRia.OCR
{
    /// <summary>
    /// The live video's text recognition, as the main window sets it up at start (MainForm.5):
    /// the context it works in.
    /// </summary>
    public static class OCR
    {
        public static OCRContext Context { get; set; }
    }

    /// <summary>The text recognition's settings: the folder its configuration is kept in.</summary>
    public class OCRContext
    {
        public string ConfigFolder { get; private set; }

        public static OCRContext Deserialize(string configFolder)
        {
            return new OCRContext { ConfigFolder = configFolder };
        }
    }
}
