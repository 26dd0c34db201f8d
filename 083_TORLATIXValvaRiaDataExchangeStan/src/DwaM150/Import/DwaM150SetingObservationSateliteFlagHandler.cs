/*
 * Links observations of SEC sections to LAT sections in the ValvariaModelImport already stored in
 * the context. For each LAT section, it finds SEC sections with the same OBJ_Key, follows their
 * inspections to their observations, and keeps those whose OBS_Distance equals the lateral's
 * OBJ_Distance. Those observations get the lateral's OBJ_PK in OBS_LateralSection_REF. It reads
 * the model through GetValvariaModel, so a handler that stores one must run before it.
 */
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class DwaM150SetingObservationSateliteFlagHandler : DataExchangeHandler
    {
        public DwaM150SetingObservationSateliteFlagHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var vxModel = context.GetValvariaModel<ValvariaModelImport>();

            foreach (var lateral in vxModel.Sections.Where(lat => lat.OBJ_Type == "LAT"))
            {
                SetSatFlagInParentObservation(lateral, vxModel);
            }
        }

        private void SetSatFlagInParentObservation(SECTION lateral, ValvariaModelImport vxModel)
        {
            // The query is deferred and runs inside the foreach, and distances must be exactly
            // equal to match. If several laterals match one observation, the last lateral
            // processed sets the reference.
            var sectionWithInsp = vxModel.Sections.Where(sec => sec.OBJ_Type == "SEC" && sec.OBJ_Key == lateral.OBJ_Key)
                                             .Join(vxModel.SectionInspections,
                                                   sec => sec.OBJ_PK,
                                                   insp => insp.INS_Section_FK,
                                                   (sec, insp) => new {sec, insp})
                                             .Join(vxModel.SectionObservations,
                                                   a => a.insp.INS_PK,
                                                   obs => obs.OBS_Inspection_FK,
                                                   (a, obs) => new {a, obs})
                                             .Where(a => a.obs.OBS_Distance == lateral.OBJ_Distance)
                                             .Select(a => a.obs);

            foreach (var mainSectionObservation in sectionWithInsp)
            {
                mainSectionObservation.OBS_LateralSection_REF = lateral.OBJ_PK;
            }
        }
    }
}
