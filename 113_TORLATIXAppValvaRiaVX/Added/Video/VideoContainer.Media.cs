using System;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class VideoContainer
    {
        /// <summary>
        /// The creation time stored for the video being played: the media entry of the current
        /// observation that holds the playing file's name. Null when the database stores none.
        /// </summary>
        private DateTime? GetCurrentVideo(WCUSEREntities dbContext)
        {
            var fileName = Path.GetFileName(this.m_CurrentPlaybackVideofile);
            if (!(this.m_CurrentEntityObject is IObservation observation))
                return null;
            var obsPk = observation.OBS_PK;
            if (observation is NODOBS)
                return dbContext.NODOBSMM.Where(m => m.OMM_Observation_FK == obsPk && m.OMM_FileName == fileName && m.OMM_Deleted == null)
                    .Select(m => m.OMM_CreationDate).FirstOrDefault();
            return dbContext.SECOBSMM.Where(m => m.OMM_Observation_FK == obsPk && m.OMM_FileName == fileName && m.OMM_Deleted == null)
                .Select(m => m.OMM_CreationDate).FirstOrDefault();
        }
    }
}
