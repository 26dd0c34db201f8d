/*
 * Adds the client (KI001), contractor (KI111) and manager (KI113) named in an inspection record as
 * participants of type CLI, CON and MAN, each linked to the node inspection's job through
 * ParticipantBuilder.CreateParticipant.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    /// <summary>
    /// Holds no state, so one instance can serve every inspection record.
    /// </summary>
    internal class KgKiParticipantBuilder
    {
        public void BuildHgClient(DATAKGKI ki, NODINSP inspection, ValvariaModelImport vxModel)
        {
            ParticipantBuilder.CreateParticipant(ki.KI001, inspection, vxModel, "CLI");
        }

        public void BuildHgContractor(DATAKGKI ki, NODINSP inspection, ValvariaModelImport vxModel)
        {
            ParticipantBuilder.CreateParticipant(ki.KI111, inspection, vxModel, "CON");
        }

        public void BuildHgManager(DATAKGKI ki, NODINSP inspection, ValvariaModelImport vxModel)
        {
            ParticipantBuilder.CreateParticipant(ki.KI113, inspection, vxModel, "MAN");
        }
    }
}
