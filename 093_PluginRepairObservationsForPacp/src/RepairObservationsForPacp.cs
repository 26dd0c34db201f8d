/*
 * After a successful inspection conversion, this plugin visits each section inspection that is not
 * deleted, has a catalog reference and whose section object type is "SEC". It adds a zero-distance
 * MWL observation if none exists, and an AMH observation if no zero-distance access observation
 * exists. It then renumbers the sort order of the live observations. All changes are saved in one
 * call at the end.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Linq;

namespace PluginRepairObservationsForPacp
{
    public class RepairObservationsForPacp : BasePlugin
    {
        private const string CLASS_NAME = "PluginRepairObservationsForPacp.RepairObservationsForPacp";
        private const string NAME = "ObservationOpCodeReorderingForPACP";
        private const string MWL_OP_CODE = "MWL";
        private const string AMH_OP_CODE = "AMH";
        private const string ACCESS_OP_CODE_START = "A";

        public override string Name => NAME;
        public override string Title => Name;

        /// <summary>
        /// Assigned at the start of each Run and read by SetObservation for the database context,
        /// so it must be set before any observation is added.
        /// </summary>
        private PluginRepairObservationsForPacpModel m_model { get; set; }

        public override string GetStringSetting(string settingName) => null;

        protected override bool ShouldRun(PluginExecutionType pluginType)
        {
            return pluginType == PluginExecutionType.AofterSuccessfullInspectionConversion;
        }

        public override void Run(PluginContext context)
        {
            if (!ShouldRun(context))
                return;

            m_model = context.GetCurrentExecutionModel<PluginRepairObservationsForPacpModel>();
            foreach (var secinsp in m_model.CurrentUserDatabase.Entity.SECINSP.Where(f => f.INS_Deleted == null && f.INS_Catalog_REF.HasValue && f.SECTION.OBJ_Type == "SEC"))
            {
                // set MWL observation for water level if missing
                SetObservation(secinsp, MWL_OP_CODE, x => x.OBS_OpCode == MWL_OP_CODE);

                // set AMH observation for manhole if no access observation exists
                SetObservation(secinsp, AMH_OP_CODE, x => x.OBS_OpCode.StartsWith(ACCESS_OP_CODE_START));

                // reorder observations in right way 
                ReorderObservations(secinsp);
            }
            // A single save after the loop writes the additions and new sort orders for all
            // inspections together.
            m_model.CurrentUserDatabase.Entity.SaveChanges(false);
        }

        /// <summary>
        /// Reorder observation. Put all access observations on first places. 
        /// </summary>
        private void ReorderObservations(SECINSP secinsp)
        {

            // All live observations are renumbered by distance, starting from 1, so sort orders
            // stay unique across the inspection.
            var tmpObs = secinsp.SECOBS
                .Where(f => !f.OBS_Deleted.HasValue)
                .OrderBy(f => f.OBS_Distance)
                .ThenBy(f => f.OBS_OpCode.StartsWith(ACCESS_OP_CODE_START) ? 0 : f.OBS_OpCode == MWL_OP_CODE ? 1 : 2) // Access codes on first positions, followed by water level and then all other observations
                .ThenBy(f => f.OBS_SortOrder)
                .ToList();

            // For example, BAB at 0 with sort order 1, MWL at 0 and AMH at 0, plus one at distance
            // 3.2, are numbered AMH 1, MWL 2, BAB 3 and the last one 4.
            int i = 1;
            foreach (var obs in tmpObs)
            {
                obs.OBS_SortOrder = i++;
            }
        }

        private void SetObservation(SECINSP secinsp, string obsCode, Func<SECOBS, bool> predicate)
        {
            // Only live observations at distance zero count, so a matching observation further
            // along the section does not stop one being added at the start.
            var tmpObs = secinsp.SECOBS
                .Where(f => !f.OBS_Deleted.HasValue && f.OBS_Distance == 0).Where(predicate).OrderBy(f => f.OBS_SortOrder).FirstOrDefault();

            if (tmpObs != null)
                return;

            if (!secinsp.INS_Catalog_REF.HasValue)
                return;

            var obs = new SECOBS() { OBS_PK = Guid.NewGuid(), OBS_OpCode = obsCode };
            obs.OBS_Distance = 0;
            obs.OBS_Inspection_FK = secinsp.INS_Section_FK;
            obs.OBS_Memo = Translation.Txt(CLASS_NAME, "OBS_Memo", "The observation was added automatically");

            var catalog = CatalogHelper.GetCatalogHelper(secinsp.INS_Catalog_REF.Value);
            obs.OBS_Observation = catalog.Catalog.GenerateObservationText(obsCode, obs, new ObservationTextDataProvider(m_model.CurrentUserDatabase.Entity));

            // The code reference is set only when the catalog defines this op code; otherwise it
            // is left unset.
            var opCode = catalog.OpCodes.FirstOrDefault(f => f.Code == obsCode);
            if (opCode != null)
                obs.OBS_Code_REF = opCode.CodePK;

            // An added water-level observation gets a Q3 value of "0".
            if (obsCode == MWL_OP_CODE)
                obs.OBS_Q3_Value = "0";

            secinsp.SECOBS.Add(obs);
        }
    }
}
