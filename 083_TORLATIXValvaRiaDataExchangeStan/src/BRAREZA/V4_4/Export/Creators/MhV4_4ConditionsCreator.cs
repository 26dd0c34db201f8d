/*
 * Turns each observation of one inspection into a condition row of the standard model, then has
 * the media creators attach that condition's media and the inspection's media. Build walks the
 * observations whose inspection key matches insPk, fills a condition from the observation's
 * fields, adds it to m_standardModel.Conditions, and then passes the new ConditionId and the
 * observation key to the condition media creator. After the loop it calls the inspection media
 * creator once with the inspection index and key. Both media creators are built from the same
 * model, standard model and context, so their rows and queued files go into the same shared
 * output.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Export.Creators
{
    public class MhV4_4ConditionsCreator
    {
        private readonly ValvariaModelExport m_model;
        private readonly MacpV4_4 m_standardModel;
        private readonly ValvariaModelStandardService m_valvariaStandardService;

        /// <summary>
        /// Starts at 1 and is never reset, so ConditionId keeps rising across every Build call on
        /// this instance: two observations in the first call get 1 and 2, and the next call starts
        /// at 3.
        /// </summary>
        private int index;
        private readonly MhV4_4InspectionsMediaCreator m_inspectionsMediaCreator;
        private readonly MhV4_4ConditionsMediaCreator m_conditionsMediaCreator;

        public MhV4_4ConditionsCreator(ValvariaModelExport model, MacpV4_4 standardModel, DataExchangeContext context)
        {
            m_model = model;
            m_standardModel = standardModel;
            index = 1;
            // Used only to parse OBS_TimeCtr into a model that carries a TimeSpan.
            m_valvariaStandardService = new ValvariaModelStandardService(null);
            m_inspectionsMediaCreator = new MhV4_4InspectionsMediaCreator(model, standardModel, context);
            m_conditionsMediaCreator = new MhV4_4ConditionsMediaCreator(model, standardModel, context);
        }

        public void Build(Guid insPk, int inspectionIndex, bool isImperial)
        {
            // Conditions are numbered in the order the model's collection yields the matching
            // observations.
            var observations = m_model.NodeObservations.Where(f => f.OBS_Inspection_FK == insPk).ToList();

            foreach (var observation in observations)
            {
                var condition = new MacpConditionsV4_4();

                condition.InspectionId = inspectionIndex;
                condition.ConditionId = index++;

                // The observation depth and the unit flag are handed to ExportConverter, and its
                // result becomes the condition's distance.
                condition.Distance = ExportConverter.RoundDecimal2(observation.OBS_Depth, isImperial);

                // When the time counter is empty, Counter is left unset; otherwise it holds the
                // parsed span in total seconds, so a span of 1 minute 30 seconds gives 90.
                if (!string.IsNullOrEmpty(observation.OBS_TimeCtr))
                {
                    var timeCtr = m_valvariaStandardService.GetTimeCtrModel(observation.OBS_TimeCtr);
                    condition.Counter = timeCtr.TimeSpan.TotalSeconds;
                }

                condition.MhComponentId = observation.OBS_PartType;
                condition.MacpCode = observation.OBS_OpCode;
                condition.Continuous = observation.OBS_CD_Code1;

                if (!string.IsNullOrEmpty(observation.OBS_Q1_Value))
                {
                    // A value that ToDecimal cannot turn into a number becomes "0.000"; any other
                    // value is written with three decimals and at least one integer digit, so 2.5
                    // becomes "2.500" under the current culture's separator.
                    condition.Value1StDimension = observation.OBS_Q1_Value.ToDecimal()?.ToString("#0.000") ?? "0.000";
                }

                if (!string.IsNullOrEmpty(observation.OBS_Q2_Value))
                {
                    // Q2 is exported as the second dimension, in the same format as Q1.
                    condition.Value2NdDimension = observation.OBS_Q2_Value.ToDecimal()?.ToString("#0.000") ?? "0.000";
                }

                // Q3 is copied as raw text, unlike Q1 and Q2, which are reformatted.
                condition.ValuePercent = observation.OBS_Q3_Value;
                condition.Joint = observation.OBS_AtJoint;
                condition.ClockAtFrom = observation.OBS_ClockPos1;
                condition.ClockTo = observation.OBS_ClockPos2;
                condition.Remarks = observation.OBS_Memo;

                // VcrTime is set only when the video counter has a value; otherwise it keeps its
                // default.
                if (observation.OBS_VideoCtr != null)
                {
                    condition.VcrTime = observation.OBS_VideoCtr.Value.ToString();
                }

                // The condition is added before its media are built, so the media rows can point
                // at a ConditionId that already exists.
                m_standardModel.Conditions.Add(condition);

                // CONDITION MEDIA
                m_conditionsMediaCreator.Build(condition.ConditionId, observation.OBS_PK);
            }

            // INSPECTION MEDIA
            m_inspectionsMediaCreator.Execute(inspectionIndex, insPk);
        }
    }
}
