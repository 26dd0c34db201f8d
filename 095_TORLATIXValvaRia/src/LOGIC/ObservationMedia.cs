/*
 * Gives a uniform view over the three media row types so MediaHelper can build paths the same way
 * for each. File name, path and target disk are copied at construction, and ObsType names the
 * folder level below the media subfolder.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.LOGIC
{
    public class ObservationMedia
    {
        #region Members

        private SECOBSMM m_secObsMM;
        private NODOBSMM m_nodObsMM;
        private JOBPOSMM m_jobPosMM;
        /// <summary>
        /// Set by the SECOBSMM and JOBPOSMM constructors and cleared by the NODOBSMM one; ObsType
        /// reads it.
        /// </summary>
        private bool m_secobs = false;
        #endregion

        public ObservationMedia(SECOBSMM secObsMM)
        {
            m_secObsMM = secObsMM;
            m_secobs = true;
            OMM_FileName = m_secObsMM.OMM_FileName;
            OMM_FilePath = m_secObsMM.OMM_FilePath;
            OMM_TargetDisk = m_secObsMM.OMM_TargetDisk;
        }
        public ObservationMedia(NODOBSMM nodObsMM)
        {
            m_nodObsMM = nodObsMM;
            m_secobs = false;
            OMM_FileName = m_nodObsMM.OMM_FileName;
            OMM_FilePath = m_nodObsMM.OMM_FilePath;
            OMM_TargetDisk = m_nodObsMM.OMM_TargetDisk;
        }
        public ObservationMedia(JOBPOSMM jobPosMM)
        {
            m_jobPosMM = jobPosMM;
            m_secobs = true;
            OMM_FileName = m_jobPosMM.OMM_FileName;
            OMM_FilePath = m_jobPosMM.OMM_FilePath;
            OMM_TargetDisk = m_jobPosMM.OMM_TargetDisk;
        }
        /// <summary>
        /// These values are copied once in the constructor, so later changes to the entity row are
        /// not reflected here.
        /// </summary>
        public string OMM_FileName { get; private set; }
        public string OMM_FilePath { get; private set; }
        public string OMM_TargetDisk { get; private set; }
        public string ObsType 
        {
            get
            {
                // Returns "Sec" for SECOBSMM and JOBPOSMM rows and "Nod" for NODOBSMM rows, e.g. a
                // JOBPOSMM file resolves under ...\Picture\Sec\.
                return m_secobs ? "Sec" : "Nod";
            }
        }

    }
}
