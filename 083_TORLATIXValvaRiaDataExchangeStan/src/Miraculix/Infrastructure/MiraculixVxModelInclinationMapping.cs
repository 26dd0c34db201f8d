/*
 * Turns the inclination field of an inspection into a media record of type INC, linked to the
 * given observation id, and appends it to the import model's SectionMedias.
 */
using System;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure
{
    internal class MiraculixVxModelInclinationMapping
    {
        public void MapInclination(MiraculixObjectData miraculixInspection, ValvariaModelImport vxModel, Guid observation)
        {
            // No media record is created when the field is absent.
            var inclination = miraculixInspection.GetValue(PID_INCLINATION);
            if (inclination != null)
            {
                MappInspectionInclination(inclination.ToString(), vxModel, observation);
            }
        }

        private void MappInspectionInclination(string inclination, ValvariaModelImport iraculixInspection, Guid observation)
        {
            // relative path to the file. but we also create a file name not including the relative path
            var omm_FileName = inclination;
            // Only the text after the first backslash is kept as the file name, so "a\b\c.txt"
            // gives "b\c.txt". The full value is stored as the file path.
            if (inclination.Contains("\\"))
            {
                var indexOfBackslash = inclination.IndexOf('\\');
                omm_FileName = inclination.SubstringSafe(indexOfBackslash + 1);
            }

            var ommObject = new SECOBSMM
            {
                OMM_PK = Guid.NewGuid(),
                OMM_FileName = omm_FileName,
                OMM_FilePath = inclination,
                OMM_Observation_FK = observation,
                OMM_Type = "INC"
            };

            iraculixInspection.SectionMedias.Add(ommObject);
        }

        private const string PID_INCLINATION = "PIDInclination";
    }
}
