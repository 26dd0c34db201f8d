using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia
{
    public partial class WCProject
    {
        /// <summary>TallaDor details file of an observation (media type ESC), recorded as SaveNewScan records a scan.</summary>
        public void SaveNewTallaDor(EntityObject observation, string file)
        {
            SaveNewScanMedia(observation, file, "ESC", "V_OBS_TallaDor", true);
        }

        /// <summary>Laser scan index file of an observation (media type LSC), recorded as SaveNewScan records a scan.</summary>
        public void SaveNewLaserScan(EntityObject observation, string indexFile)
        {
            SaveNewScanMedia(observation, indexFile, "LSC", "V_OBS_LaserScan", true);
        }

        /// <summary>
        /// The sonar recorder's data folder (relative to the project's sonar folder) as media type SON: the record's
        /// path is the folder the viewer combines with its data path; an observation may hold several sonar scans.
        /// </summary>
        public void SaveNewSonarScan(EntityObject observation, string relativeFolder)
        {
            SaveNewScanMedia(observation, relativeFolder, "SON", "V_OBS_SonarScan", false, relativeFolder);
        }

        /// <summary>
        /// A media record of the given type for a section or node observation: the file's name, and as path its
        /// innermost folder (or the given path); with replace the observation's earlier records of that type are
        /// deleted with it. The flag is set on the observation handed in (the object window's) and on the user database's copy;
        /// the insert and save are announced.
        /// </summary>
        private void SaveNewScanMedia(EntityObject observation, string file, string type, string flag, bool replace, string path = null)
        {
            string[] parts = file.Split('\\', '/');
            string name = parts[parts.Length - 1];
            if (path == null)
                path = parts.Length > 1 ? parts[parts.Length - 2] : string.Empty;
            string fileType = name.Contains(".") ? name.Substring(name.LastIndexOf('.') + 1).ToUpperInvariant() : string.Empty;
            string filter = "T0.OMM_Type = '" + type + "'";

            EntityObject media, data;
            if (observation is SECOBS sectionObservation)
            {
                SecObservation obs = (SecObservation)m_UserDatabase.FindSecObservationByPK(sectionObservation.OBS_PK);
                if (replace)
                    foreach (SECOBSMM old in obs.SECOBSMMS(filter) ?? new SECOBSMM[0])
                        SafeMarkDeleted(old, false);
                SecObsMM newMedia = obs.NewMultiMediaFile(name, type, false);
                newMedia.Data.OMM_FileType = fileType;
                newMedia.Data.OMM_FilePath = path;
                m_UserDatabase.Insert(newMedia, 1);
                media = newMedia.Data;
                data = obs.Data;
            }
            else if (observation is NODOBS nodeObservation)
            {
                NodeObservation obs = (NodeObservation)m_UserDatabase.FindNodeObservationByPK(nodeObservation.OBS_PK);
                if (replace)
                    foreach (NODOBSMM old in obs.NODOBSMMS(filter) ?? new NODOBSMM[0])
                        SafeMarkDeleted(old, false);
                NodeObsMM newMedia = obs.NewMultiMediaFile(name, type, false);
                newMedia.Data.OMM_FileType = fileType;
                newMedia.Data.OMM_FilePath = path;
                m_UserDatabase.Insert(newMedia, 1);
                media = newMedia.Data;
                data = obs.Data;
            }
            else
                return;

            data.GetType().GetProperty(flag).SetValue(data, true);
            observation.GetType().GetProperty(flag).SetValue(observation, true);
            m_UserDatabase.Commit(true, false);
            Messaging.SpreadMessage(this, Messages.LogicDataInserted, media, media.GetType());
            Messaging.SpreadMessage(this, Messages.LogicDataSaved, data, data.GetType());
        }
    }
}
