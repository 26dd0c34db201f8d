using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia
{
    public partial class WCProject
    {
        /// <summary>
        /// Records a photo (or other media file) of an observation or job position in its media slot
        /// (the multimedia type, e.g. a picture number), as SaveNewVideo records a clip: the record
        /// keeps the file name (OMM_FilePath, OMM_FileName) and its type; the slot's existing record
        /// takes the new file, else a new record is added to the object, to be saved with the
        /// caller's context. Returns the file as given.
        /// </summary>
        public string SaveNewPhoto(EntityObject observation, string fileName, string multimediaType)
        {
            if (string.IsNullOrEmpty(fileName))
                return fileName;
            EntityObject media = MediaOf(observation).FirstOrDefault(mm => (string)mm.GetValue("OMM_Type") == multimediaType && mm.GetValue("OMM_Deleted") == null);
            if (media == null)
            {
                switch (observation)
                {
                    case SECOBS sectionObservation: media = sectionObservation.NewSecOBSMM(multimediaType); sectionObservation.SECOBSMM.Add((SECOBSMM)media); break;
                    case NODOBS nodeObservation: media = nodeObservation.NewNodOBSMM(multimediaType); nodeObservation.NODOBSMM.Add((NODOBSMM)media); break;
                    case JOBPOS position: media = position.NewJOBPOSMM(multimediaType); position.JOBPOSMM.Add((JOBPOSMM)media); break;
                    default: return fileName;
                }
            }
            string name = Path.GetFileName(fileName);
            media.SetValue("OMM_FilePath", name);
            media.SetValue("OMM_FileName", name);
            media.SetValue("OMM_FileType", Path.GetExtension(name).ToUpper().Replace(".", ""));
            media.SetValue("OMM_CreationDate", DateTime.Now);
            return fileName;
        }

        private static IEnumerable<EntityObject> MediaOf(EntityObject observation)
        {
            switch (observation)
            {
                case SECOBS sectionObservation: return sectionObservation.SECOBSMM;
                case NODOBS nodeObservation: return nodeObservation.NODOBSMM;
                case JOBPOS position: return position.JOBPOSMM;
                default: return Enumerable.Empty<EntityObject>();
            }
        }
    }
}
