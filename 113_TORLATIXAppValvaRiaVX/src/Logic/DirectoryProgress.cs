using TORLATIX.App.ValvaRia.VX.Properties;
using TORLATIX.Core;
using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class DirectoryProgress
    {
        private ProgressNotification m_progress; // progress notification object.
        private long m_transferredDirectory; // transferred data.
        private readonly long m_maxSizeDirectory; // max size of entire directory.

        public DirectoryProgress(ProgressNotification progress, long maxSizeDirectory)
        {
            m_progress = progress;
            m_maxSizeDirectory = maxSizeDirectory;
            m_transferredDirectory = 0;
        }

        /// <summary>
        /// Transferred is the byte count of the current file; completed files are added into the
        /// running total, which stays below the directory size until the end.
        /// </summary>
        public void CopyProgressDirectory(long transferred, bool isFileTransferred)
        {
            Application.DoEvents();

            if (m_progress is not null)
            {
                // A running total that reaches the full size ends the progress and detaches it, so later
                // calls do nothing.
                if (m_transferredDirectory + transferred >= m_maxSizeDirectory)
                {
                    m_progress.ProgressEnd();
                    m_progress = null;

                    return;
                }

                var overallTransferred = m_transferredDirectory + transferred;
                // Integer division happens before the float cast, so the percentage is whole:
                // 1,500 of 4,000 bytes gives 37.
                m_progress.Progress((float)(overallTransferred * 100 / m_maxSizeDirectory));

                if (isFileTransferred)
                {
                    m_transferredDirectory += transferred;
                }
            }
        }
    }
}
