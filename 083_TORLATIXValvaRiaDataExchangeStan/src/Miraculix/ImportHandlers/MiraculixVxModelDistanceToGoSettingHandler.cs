/*
 * Fills in the remaining distance of section observations that have a distance but no
 * distance-to-go, computed as section length minus observation distance. The section length is
 * found by following the observation's inspection to its section. It is cached per inspection key,
 * so each inspection is looked up once, including lookups that found nothing. Observations whose
 * inspection or section is missing, or whose section has no length, get a null distance-to-go.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    public class MiraculixVxModelDistanceToGoSettingHandler : VxModelMappingHandler
    {
        public MiraculixVxModelDistanceToGoSettingHandler(DataExchangeHandler successor) : base(successor)
        {

        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var vxModel = context.GetValvariaModel<ValvariaModelImport>();
            // Maps inspection key to section length; a null value records a failed lookup so it is
            // not repeated.
            var sectionInspectionSectionDictionary = new Dictionary<Guid, decimal?>();

            // Only observations with a distance but no distance-to-go are touched; existing values
            // are kept.
            var sectionObservationsWithNullDistanceToGo = vxModel.SectionObservations.Where(x => !x.OBS_DistanceToGo.HasValue && x.OBS_Distance.HasValue);
            foreach (var obs in sectionObservationsWithNullDistanceToGo)
            {
                decimal? sectionLenght;
                if (sectionInspectionSectionDictionary.TryGetValue(obs.OBS_Inspection_FK, out sectionLenght))
                {
                    ComputeDistnaceToGo(sectionLenght, obs);
                }
                else
                {
                    sectionLenght = FindSectionLenght(sectionInspectionSectionDictionary, vxModel, obs);
                    ComputeDistnaceToGo(sectionLenght, obs);
                }
            }
        }

        private decimal? FindSectionLenght(Dictionary<Guid, decimal?> sectionInspectionSectionDictionary, ValvariaModelImport vxModel, SECOBS obs)
        {
            decimal? sectionLenght=null;
            var inspection = vxModel.SectionInspections.FirstOrDefault(x => x.INS_PK == obs.OBS_Inspection_FK);
            if (inspection != null)
            {
                var section = vxModel.Sections.FirstOrDefault(x => x.OBJ_PK == inspection.INS_Section_FK);
                if (section != null)
                {
                    sectionLenght = section.OBJ_Length;
                }
            }
            // Runs only after a cache miss, so the key is not present yet and Add does not
            // collide.
            sectionInspectionSectionDictionary.Add(obs.OBS_Inspection_FK, sectionLenght);
            return sectionLenght;
        }

        private void ComputeDistnaceToGo(decimal? sectionLenght, SECOBS obs)
        {
            if (!sectionLenght.HasValue)
            {
                obs.OBS_DistanceToGo = null;
                return;
            }
            // Example: a section length of 50.0 and an observation at 12.5 give 37.5. A distance
            // beyond the length gives a negative value, since nothing clamps it. The filter above
            // guarantees that OBS_Distance has a value.
            obs.OBS_DistanceToGo = sectionLenght.Value - obs.OBS_Distance.Value;
        }
    }
}
