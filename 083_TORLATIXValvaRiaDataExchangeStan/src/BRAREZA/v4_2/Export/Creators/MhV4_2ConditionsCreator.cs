/*
 * Turns every observation of one inspection into a condition row of the standard model, then hands
 * off to two media creators. Build filters NodeObservations by the inspection key and gives each
 * row a running id. It converts depth, time counter and quantity values, appends the row, and
 * passes its id and the observation key to the conditions media creator so the media rows link
 * back to it. After the loop, the inspection media creator runs once for the inspection index. The
 * id counter lives on the instance, so reusing one creator keeps ids increasing across
 * inspections.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Export.Creators
{
    public class MhV4_2ConditionsCreator
    {
        private readonly ValvariaModelExport m_model;
        private readonly MacpV4_2 m_standardModel;

        private readonly ValvariaModelStandardService m_valvariaStandardService;
        /// <summary>
        /// Next ConditionId to hand out; it starts at 1 and is never reset, so two inspections with
        /// 3 and 2 observations get ids 1..3 and then 4..5.
        /// </summary>
        private int index;
        private readonly MhV4_2InspectionsMediaCreator m_inspectionsMediaCreator;
        private readonly MhV4_2ConditionsMediaCreator m_conditionsMediaCreator;

        public MhV4_2ConditionsCreator(ValvariaModelExport model, MacpV4_2 standardModel, DataExchangeContext context)
        {
            m_model = model;
            m_standardModel = standardModel;
            index = 1;
            // Used here only to parse OBS_TimeCtr strings through GetTimeCtrModel.
            m_valvariaStandardService = new ValvariaModelStandardService(null);

            m_inspectionsMediaCreator = new MhV4_2InspectionsMediaCreator( model, standardModel, context);
            m_conditionsMediaCreator = new MhV4_2ConditionsMediaCreator(model, standardModel, context);
        }

        /// <summary>
        /// isImperial only affects how the depth is rounded and converted.
        /// </summary>
        public void Build(Guid insPk, int inspectionIndex, bool isImperial)
        {
            var observations = m_model.NodeObservations.Where(f => f.OBS_Inspection_FK == insPk).ToList();
            foreach (var obs in observations)
            {
                // index++ stores the current value and then advances it, and the stored
                // ConditionId is the value handed to the media creator below.
                var conditionModel = new Entities.MacpConditionsV4_2()
                {
                    InspectionId = inspectionIndex,
                    ConditionId = index++,

                    Distance = ExportConverter.RoundDecimal2(obs.OBS_Depth, isImperial),
                    MhComponentId = obs.OBS_PartType,
                    MacpCode = obs.OBS_OpCode,
                    Continuous = obs.OBS_CD_Code1
                };

                // When the time counter text is null or empty, Counter keeps its default value.
                if (!string.IsNullOrEmpty(obs.OBS_TimeCtr))
                {
                    var timeCtrInfo = m_valvariaStandardService.GetTimeCtrModel(obs.OBS_TimeCtr);
                    // Counter holds the total seconds of the parsed span, so a span of 1 minute 30
                    // seconds gives 90.
                    conditionModel.Counter = (double)timeCtrInfo.TimeSpan.TotalSeconds;
                }

                if (!string.IsNullOrEmpty(obs.OBS_Q1_Value))
                {
                    var q1Value = obs.OBS_Q1_Value.ToDecimal();
                    // Text that ToDecimal cannot turn into a value becomes "0.000". A parsed value
                    // gets three decimals and at least one integer digit, so 0.25 becomes "0.250",
                    // using the current culture's decimal separator.
                    conditionModel.Value1StDimension = q1Value  != null ? q1Value.Value.ToString("#0.000") : "0.000";
                }

                // The Q2 value goes to the second-dimension field, so both values are kept when
                // present.
                if (!string.IsNullOrEmpty(obs.OBS_Q2_Value))
                {
                    var q2Value = obs.OBS_Q2_Value.ToDecimal();
                    conditionModel.Value2NdDimension = q2Value != null ? q2Value.Value.ToString("#0.000") : "0.000";
                }

                // Q3 is copied unformatted, unlike Q1 and Q2.
                conditionModel.ValuePercent = obs.OBS_Q3_Value;
                conditionModel.Joint = obs.OBS_AtJoint;

                conditionModel.ClockAtFrom = obs.OBS_ClockPos1;
                conditionModel.ClockTo = obs.OBS_ClockPos2;
                conditionModel.Remarks = obs.OBS_Memo;

                // VcrTime is set only when a video counter exists; otherwise it is left unset.
                if (obs.OBS_VideoCtr != null)
                    conditionModel.VcrTime = obs.OBS_VideoCtr.Value.ToString();

                m_standardModel.Conditions.Add(conditionModel);

                // Media are built per observation, keyed by the observation primary key and linked
                // to the id just assigned.
                m_conditionsMediaCreator.Build(conditionModel.ConditionId, obs.OBS_PK);
            }

            // Runs once per Build after all conditions, including when the inspection has no
            // observations.
            m_inspectionsMediaCreator.Execute(inspectionIndex, insPk);
        }
    }
}
