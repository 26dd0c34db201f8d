/*
 * Passes one header field per role to ParticipantBuilder.CreateParticipant, together with the
 * inspection and model. HI001 is passed with role code "CLI", HI111 with "CON" and HI113 with
 * "MAN". Blank fields and duplicates are handled by that shared builder, not here.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class HgHiParticipantBuilder
    {
        public void BuildHgClient(DATAHGHI hi, SECINSP inspection, ValvariaModelImport vxModel)
        {
            ParticipantBuilder.CreateParticipant(hi.HI001, inspection, vxModel, "CLI");
        }

        public void BuildHgContractor(DATAHGHI hi, SECINSP inspection, ValvariaModelImport vxModel)
        {
            ParticipantBuilder.CreateParticipant(hi.HI111, inspection, vxModel, "CON");
        }

        public void BuildHgManager(DATAHGHI hi, SECINSP inspection, ValvariaModelImport vxModel)
        {
            ParticipantBuilder.CreateParticipant(hi.HI113, inspection, vxModel, "MAN");
        }
    }
}
