/*
 * Converts every observation recorded for one manhole inspection into a Macp8Condition row in the
 * shared MACP8 standard model. For each condition, the media of that observation is passed to
 * MhConditionsMediaCreator under the new condition id. After the loop, MhInspectionsMediaCreator
 * runs once for the inspection. Both media creators are built in the constructor from the same
 * export model, standard model and context. As a result, every row they add goes into the same
 * standard model this class fills.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.Standards;
using EF = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export.Creators
{
    /// <summary>
    /// MAN Hole
    /// </summary>
    public class MhConditionsCreator
    {
        private readonly Base.Infrastructure.ValvariaModelExport m_model;
        private readonly MACP8Model m_standardModel;
        private readonly ValvariaModelStandardService m_valvariaStandardService;
        private readonly MhInspectionsMediaCreator m_inspectionsMediaCreator;
        private readonly MhConditionsMediaCreator m_conditionsMediaCreator;

        /// <summary>
        /// Initializes a new instance of the <see cref="MhConditionsCreator"/> class.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="standardModel"></param>
        public MhConditionsCreator(Base.Infrastructure.ValvariaModelExport model, MACP8Model standardModel, DataExchangeContext context)
        {
            m_model = model;
            m_standardModel = standardModel;
            m_valvariaStandardService = new ValvariaModelStandardService(null);
            m_inspectionsMediaCreator = new MhInspectionsMediaCreator(model, standardModel, context);
            m_conditionsMediaCreator = new MhConditionsMediaCreator(model, standardModel, context);
        }

        /// <summary>
        /// Builds the specified ins pk.
        /// </summary>
        /// <param name="insPk">The ins pk.</param>
        /// <param name="inspectionIndex">The inspection index.</param>
        public void Build(Guid insPk, Guid inspectionIndex, bool isImperial)
        {
            // The filtered observations are materialized before the loop. An inspection with no
            // observations adds no conditions but still reaches the inspection media step below.
            foreach (EF.NODOBS item in m_model.NodeObservations.Where(f => f.OBS_Inspection_FK == insPk).ToList())
            {
                Macp8Condition condition = new Macp8Condition();
                condition.InspectionId = inspectionIndex;
                // A fresh GUID is made on each export. The same value is passed to the media
                // creator at the end of the loop, and this is what links each picture row to its
                // condition.
                condition.ConditionId = Guid.NewGuid();
                // Distance stays null when OBS_Depth has no value. Otherwise it gets three fixed
                // decimals in the current culture, so a depth of 2.5 becomes "2.500".
                condition.Distance = item.OBS_Depth?.ToString("0.000");

                if (!string.IsNullOrEmpty(item.OBS_TimeCtr))
                {
                    TimeCtrModel res = m_valvariaStandardService.GetTimeCtrModel(item.OBS_TimeCtr);
                    // Counter holds the parsed time counter as total seconds. A TimeSpan of 1
                    // minute 30 seconds gives 90.
                    condition.Counter = res.TimeSpan.TotalSeconds;
                }

                condition.MhComponentId = item.OBS_PartType;
                condition.MacpCode = item.OBS_OpCode;
                condition.Continuous = item.OBS_CD_Code1;
                // An empty Q1 leaves Value1StDimension unset. A non-empty value that ToDecimal
                // cannot turn into a number becomes "0.000". A parsed 0.5 becomes "0.500", because
                // "#0.000" keeps one integer digit.
                if (!string.IsNullOrEmpty(item.OBS_Q1_Value))
                {
                    decimal? val = item.OBS_Q1_Value.ToDecimal();
                    condition.Value1StDimension = val.HasValue ? val.Value.ToString("#0.000") : "0.000";
                }

                if (!string.IsNullOrEmpty(item.OBS_Q2_Value))
                {
                    decimal? val = item.OBS_Q2_Value.ToDecimal();
                    condition.Value2NdDimension = val.HasValue ? val.Value.ToString("#0.000") : "0.000";
                }

                // The percent value is copied as stored, with no parsing or formatting, unlike the
                // two dimension values.
                condition.ValuePercent = item.OBS_Q3_Value;
                // A null joint or step flag is exported as false.
                condition.Joint = item.OBS_AtJoint ?? false;
                condition.Step = item.OBS_AtStep ?? false;
                condition.ClockAtFrom = item.OBS_ClockPos1;
                condition.ClockTo = item.OBS_ClockPos2;
                condition.Remarks = item.OBS_Memo;
                // The OBS_GradeS grade takes precedence whenever it has a value. OBS_GradeO is
                // used only as the fallback.
                condition.Grade = item.OBS_GradeS.HasValue ? item.OBS_GradeS.ToInteger() : item.OBS_GradeO.ToInteger();
                if (item.OBS_VideoCtr.HasValue)
                {
                    // VcrTime is filled only when a video counter exists and uses the default
                    // ToString format.
                    condition.VcrTime = item.OBS_VideoCtr.Value.ToString();
                }

                m_standardModel.Conditions.Add(condition);
                // The media rows are built only after this condition has been added, and they
                // reference it through ConditionId.
                m_conditionsMediaCreator.Build(condition.ConditionId, item.OBS_PK, inspectionIndex);
            }

            m_inspectionsMediaCreator.Execute(inspectionIndex, insPk);
        }

        private string UseImperialFormat(decimal? val, bool isImperial)
        {
            if (!val.HasValue)
            {
                return null;
            }

            if (isImperial)
            {
                return val.Value.ToString("#0.0");
            }

            return val.Value.ToString("#0.00");
        }
    }
}
