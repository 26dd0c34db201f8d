using System;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// A new media record (picture, clip, scan) of an observation or a work order position, of
    /// the given media type; the caller sets the file and adds it to the context.
    /// </summary>
    public static class MediaRecordExtensions
    {
        public static SECOBSMM NewSecOBSMM(this SECOBS observation, string mediaType)
        {
            return new SECOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = observation.OBS_PK, OMM_Type = mediaType };
        }

        public static NODOBSMM NewNodOBSMM(this NODOBS observation, string mediaType)
        {
            return new NODOBSMM { OMM_PK = Guid.NewGuid(), OMM_Observation_FK = observation.OBS_PK, OMM_Type = mediaType };
        }

        /// <summary>The position's media keep a file name (not null); it starts empty.</summary>
        public static JOBPOSMM NewJOBPOSMM(this JOBPOS position, string mediaType)
        {
            return JOBPOSMM.CreateJOBPOSMM(Guid.NewGuid(), position.POS_PK, mediaType, string.Empty);
        }
    }
}
