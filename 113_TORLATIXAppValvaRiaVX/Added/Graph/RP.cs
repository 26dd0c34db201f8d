using System;
using System.IO;
using System.Text;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The scan file reader ScanExInteraction asks whether an IPF scan is in the RIFF container
    /// ScanEx reads (4k scans are not: they go to the Panoramo viewer). It looks at the file's
    /// "RIFF" tag only.
    /// </summary>
    internal sealed class RP
    {
        private FileStream m_stream;

        /// <summary>Opens the scan file; false when it is missing, unreadable or no RIFF file.</summary>
        public bool OpenFile(string fileName, bool writeAccess)
        {
            CloseFile();
            try
            {
                m_stream = new FileStream(fileName, FileMode.Open, writeAccess ? FileAccess.ReadWrite : FileAccess.Read, FileShare.Read);
                var tag = new byte[4];
                return m_stream.Read(tag, 0, 4) == 4 && Encoding.ASCII.GetString(tag) == "RIFF";
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }
        }

        public void CloseFile()
        {
            m_stream?.Dispose();
            m_stream = null;
        }
    }
}
