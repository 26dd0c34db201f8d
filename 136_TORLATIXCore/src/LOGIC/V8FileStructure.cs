using System.IO;

namespace TORLATIX.Core.LOGIC
{
    /// <summary>
    /// This class holds information about ValvaRia folder structure and have shortcut into the paths. 
    /// Class used when working with all ValvaRia inspections.
    /// </summary>
    public class V8FileStructure
    {
        public const string DBSUBDIR = "DB";
        public const string PICSUBDIR = "Picture";
        public const string VIDSUBDIR = "Video";
        public const string INCSUBDIR = "Inclination";
        public const string DOCSUBDIR = "Doc";
        public const string DRAWSUBDIR = "Drawing";
        public const string SKETCHSUBDIR = "Sketch";
        public const string DISCLABELSUBDIR = "DiscLabel";
        public const string LOGOSUBDIR = "Logo";
        public const string PDFSUBDIR = "Pdf";
        public const string TEXTSUBDIR = "Text";

        private string m_rootPath;

        /// <summary>
        /// Whole Inspection data root folder (Containts INSP_ID... folder).
        /// </summary>
        public string Root => m_rootPath;

        #region Construction
        /// <summary>
        /// The root is not checked. Every path property is rebuilt from it on each access.
        /// </summary>
        public V8FileStructure(string rootPath)
        {
            m_rootPath = rootPath;
        }
        #endregion

        /// <summary>
        /// Creates the root and only the Database, Picture, Inclination, Document, Drawing and
        /// Sketch folders. The Video, DiscLabel, Logo, Pdf, Text and ScanExplorer folders are not
        /// created here.
        /// </summary>
        public bool Create()
        {
            CoreLib.CreateDirectory(m_rootPath, true);
            CoreLib.CreateDirectory(DatabasePath, false);
            CoreLib.CreateDirectory(PicturePath, false);
            CoreLib.CreateDirectory(InclinationPath, false);
            CoreLib.CreateDirectory(DocumentPath, false);
            CoreLib.CreateDirectory(DrawingPath, false);
            CoreLib.CreateDirectory(SketchPath, false);
            return true;
        }

        /// <summary>
        /// Path to the V8 database subfolder.
        /// </summary>
        public string DatabasePath => Path.Combine(m_rootPath, V8FileStructure.DBSUBDIR);

        /// <summary>
        /// Path to the V8 picture subfolder.
        /// </summary>
        public string PicturePath => Path.Combine(m_rootPath, V8FileStructure.PICSUBDIR);

        /// <summary>
        /// Path to the V8 video subfolder.
        /// </summary>
        public string VideoPath => Path.Combine(m_rootPath, V8FileStructure.VIDSUBDIR);

        /// <summary>
        /// Path to the V8 inclination subfolder.
        /// </summary>
        public string InclinationPath => Path.Combine(m_rootPath, V8FileStructure.INCSUBDIR);

        /// <summary>
        /// Path to the V8 document subfolder.
        /// </summary>
        public string DocumentPath => Path.Combine(m_rootPath, V8FileStructure.DOCSUBDIR);

        /// <summary>
        /// Path to the V8 CD Label subfolder.
        /// </summary>
        public string DiscLabelPath => Path.Combine(m_rootPath, V8FileStructure.DISCLABELSUBDIR);

        /// <summary>
        /// Path to the V8 Logo subfolder.
        /// </summary>
        public string LogoPath => Path.Combine(m_rootPath, V8FileStructure.LOGOSUBDIR);

        /// <summary>
        /// Path to the V8 Pdf subfolder.
        /// </summary>
        public string PdfPath => Path.Combine(m_rootPath, V8FileStructure.PDFSUBDIR);

        /// <summary>
        /// Path to the V8 drawing subfolder.
        /// </summary>
        public string DrawingPath => Path.Combine(m_rootPath, V8FileStructure.DRAWSUBDIR);

        /// <summary>
        /// Path to the V8 sketch subfolder.
        /// </summary>
        public string SketchPath => Path.Combine(m_rootPath, V8FileStructure.SKETCHSUBDIR);

        /// <summary>
        /// Path to the V8 scan explorer subfolder.
        /// </summary>
        public string ScanExplorer => Path.Combine(m_rootPath, "ScanExplorer");

        /// <summary>
        /// Path to the V8 text subfolder.
        /// </summary>
        public string TextPath => Path.Combine(m_rootPath, V8FileStructure.TEXTSUBDIR);
    }
}
