// Stand-in for the reader of Rausch 3D scan files (.r3d), a part of the scan explorer's base whose file format is
// not known here: it opens no file (Open answers false), so the scan explorer reports that the scan can't be loaded.
using System.Windows.Forms;

namespace TORLATIX.ScanEx.Base.VB
{
    public class clsRausch3D
    {
        private readonly string m_fileName;

        public clsRausch3D(string fileName)
        {
            m_fileName = fileName;
        }

        /// <summary>Can't read the file's format: false.</summary>
        public bool Open() => false;

        /// <summary>Writes nothing (no file was opened).</summary>
        public void WriteHeaderFile(string headerFileName) { }

        /// <summary>Extracts nothing (no file was opened): false.</summary>
        public bool ExtractAllSSImages(ProgressBar progressBar, int jpegQuality) => false;
    }
}
