/*
 * Turns each node observation of one inspection into a condition record in the standard model,
 * then hands media mapping to two helper creators. Build picks the observations by inspection key
 * and formats each into a MacpCondition with a running condition id. It adds the condition, then
 * lets the conditions media creator register that observation's files. One inspectionMediaIndex
 * counter is passed by reference to both media creators, so their inspection media ids share one
 * sequence. Both counters start at 1 in the constructor and keep counting across Build calls.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export.Creators
{
    public class MhConditionsCreator
    {
        private readonly ValvariaModelExport m_model;

        private readonly MACP7Model m_standardModel;

        private readonly ValvariaModelStandardService m_valvariaStandardService;

        private readonly MhInspectionsMediaCreator m_inspectionsMediaCreator;

        private readonly MhConditionsMediaCreator m_conditionsMediaCreator;

        /// <summary>
        /// Source of condition ids; it is never reset, so ids stay unique across every inspection
        /// built through one instance.
        /// </summary>
        private int index;

        /// <summary>
        /// Shared media id counter; both media creators take it by ref, so each one continues where
        /// the other stopped.
        /// </summary>
        private int inspectionMediaIndex;

        public MhConditionsCreator(ValvariaModelExport model, MACP7Model standardModel, DataExchangeContext context)
        {
            m_model = model;
            m_standardModel = standardModel;

            index = 1;
            inspectionMediaIndex = 1;

            // The service is created without a model; in this class it is only used to parse time
            // counter strings.
            m_valvariaStandardService = new ValvariaModelStandardService((ValvariaModelExport)null);

            // create media creators
            m_inspectionsMediaCreator = new MhInspectionsMediaCreator(model, standardModel, context);

            m_conditionsMediaCreator = new MhConditionsMediaCreator(model, standardModel, context);
        }

        public void Build(Guid insPk, int inspectionIndex, bool isImperial)
        {
            var observations = m_model.NodeObservations.Where(f => f.OBS_Inspection_FK == insPk).ToList();

            foreach (var observation in observations)
            {
                // Grade prefers OBS_GradeS when it has a value and falls back to OBS_GradeO
                // otherwise.
                var condition = new MacpCondition
                {
                    InspectionId = inspectionIndex,
                    ConditionId = index++,
                    Distance = UseImperialFormat(observation.OBS_Depth, isImperial),
                    MhComponentId = observation.OBS_PartType,
                    MacpCode = observation.OBS_OpCode,
                    Continuous = observation.OBS_CD_Code1,
                    ValuePercent = observation.OBS_Q3_Value,
                    Joint = observation.OBS_AtJoint,
                    Step = observation.OBS_AtStep,
                    ClockAtFrom = observation.OBS_ClockPos1,
                    ClockTo = observation.OBS_ClockPos2,
                    Remarks = observation.OBS_Memo,
                    Grade = observation.OBS_GradeS.HasValue ? observation.OBS_GradeS.ToInteger() : observation.OBS_GradeO.ToInteger()
                };

                if (!string.IsNullOrEmpty(observation.OBS_TimeCtr))
                {
                    var timeCTRModel = m_valvariaStandardService.GetTimeCtrModel(observation.OBS_TimeCtr);
                    // Counter holds the parsed time span as total seconds; a span of 1 minute 30
                    // seconds gives 90.
                    condition.Counter = timeCTRModel.TimeSpan.TotalSeconds;
                }

                if (!string.IsNullOrEmpty(observation.OBS_Q1_Value))
                {
                    var pipeLength = observation.OBS_Q1_Value.ToDecimal();
                    // A non-empty value that ToDecimal cannot turn into a number still yields
                    // "0.000" instead of null; 1.5 gives "1.500".
                    condition.Value1StDimension = pipeLength.HasValue ? pipeLength.Value.ToString("#0.000") : "0.000";
                }

                if (!string.IsNullOrEmpty(observation.OBS_Q2_Value))
                {
                    var length = observation.OBS_Q2_Value.ToDecimal();
                    condition.Value2NdDimension = length.HasValue ? length.Value.ToString("#0.000") : "0.000";
                }

                if (observation.OBS_VideoCtr.HasValue)
                {
                    condition.VcrTime = observation.OBS_VideoCtr.Value.ToString();
                }

                m_standardModel.Conditions.Add(condition);

                // Media is mapped right after the condition is added, keyed by its ConditionId so
                // pictures link to this condition.
                m_conditionsMediaCreator.Build(condition.ConditionId, observation.OBS_PK, inspectionIndex, ref inspectionMediaIndex);
            }

            // Inspection-level media runs after all observations, so its ids follow those of the
            // observation clips and scans.
            m_inspectionsMediaCreator.Execute(inspectionIndex, insPk, ref inspectionMediaIndex);
        }

        /// <summary>
        /// One decimal for imperial, two otherwise; 3.456 becomes "3.5" or "3.46", and a missing
        /// value stays null.
        /// </summary>
        private string UseImperialFormat(decimal? val, bool isImperial)
        {
            if (!val.HasValue)
            {
                return null;
            }

            return isImperial ? val.Value.ToString("#0.0") : val.Value.ToString("#0.00");
        }
    }
}
