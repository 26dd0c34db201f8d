/*
 * Turns the node observations of one inspection into MACP V6 condition rows and queues their
 * photos and clips for copying into the export folder. MhV6ConditionsCreator.Build walks the
 * observations that belong to the inspection and adds one condition for each. For each condition
 * it passes the observation key to MhV6ConditionsMediaCreator, which adds media rows and records
 * source and target file pairs in the media model. Condition ids, condition media ids and
 * inspection media ids come from counters that start at 1 and keep growing across calls, so one
 * instance numbers every inspection in a single sequence.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Common.BRAREZA;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Export.Creators
{
    public class MhV6ConditionsCreator
    {
        private readonly ValvariaModelExport m_model;
        private readonly MacpV6 m_standardModel;
        private readonly ValvariaModelStandardService m_valvariaStandardService;
        /// <summary>
        /// Next ConditionId; it is never reset, so ids stay unique across all inspections built by
        /// this instance.
        /// </summary>
        private int index;
        /// <summary>
        /// Next inspection MediaId. It is passed by ref to both media creators, so clips from
        /// observations and inspection-level media share one numbering.
        /// </summary>
        private int inspectionMediaIndex;
        private readonly MhV6InspectionsMediaCreator m_inspectionsMediaCreator;
        private readonly MhV6ConditionsMediaCreator m_conditionsMediaCreator;
        private Template.WCTemplate _template;

        public MhV6ConditionsCreator(ValvariaModelExport model, MacpV6 standardModel, DataExchangeContext context, Template.WCTemplate template)
        {
            m_model = model;
            m_standardModel = standardModel;
            index = 1;
            inspectionMediaIndex = 1;
            _template = template;
            // Used here only to parse the observation time counter.
            m_valvariaStandardService = new ValvariaModelStandardService(null);
            m_inspectionsMediaCreator = new MhV6InspectionsMediaCreator(model, standardModel, context);
            m_conditionsMediaCreator = new MhV6ConditionsMediaCreator(model, standardModel, context);
        }

        public void Build(Guid insPk, int inspectionIndex, bool isImperial)
        {
            foreach (var observation in m_model.NodeObservations.Where(f => f.OBS_Inspection_FK == insPk).ToList())
            {
                // An empty time counter gives null; otherwise the parsed span's total seconds are
                // used, e.g. a span of 1 min 30 s gives 90. Dimension values are null when empty,
                // otherwise formatted with three decimals ("2.5" becomes "2.500"). A value
                // ToDecimal cannot turn into a number becomes "0.000".
                var condition = new MacpConditionsV6()
                {
                    InspectionId = inspectionIndex,
                    ConditionId = index++,
                    Distance = observation.OBS_Depth.RoundDecimal(_template, "grid_no", "OBS_Depth"),
                    Counter = string.IsNullOrEmpty(observation.OBS_TimeCtr)
                        ? (double?)null
                        : m_valvariaStandardService.GetTimeCtrModel(observation.OBS_TimeCtr).TimeSpan.TotalSeconds,
                    MhComponentId = observation.OBS_PartType,
                    MacpCode = observation.OBS_OpCode,
                    Continuous = observation.OBS_CD_Code1,
                    Value1StDimension = string.IsNullOrEmpty(observation.OBS_Q1_Value)
                        ? null
                        : (observation.OBS_Q1_Value.ToDecimal() ?? 0).ToString("#0.000"),
                    Value2NdDimension = string.IsNullOrEmpty(observation.OBS_Q2_Value)
                        ? null
                        : (observation.OBS_Q2_Value.ToDecimal() ?? 0).ToString("#0.000"),
                    ValuePercent = observation.OBS_Q3_Value,
                    Joint = observation.OBS_AtJoint,
                    Step = observation.OBS_AtStep,
                    ClockAtFrom = observation.OBS_ClockPos1,
                    ClockTo = observation.OBS_ClockPos2,
                    Remarks = observation.OBS_Memo,
                    VcrTime = observation.OBS_VideoCtr?.ToString(),
                };
                // ConditionId was taken before the counter advanced, so the media rows built next
                // point at this condition's id.
                m_standardModel.Conditions.Add(condition);
                m_conditionsMediaCreator.Build(condition.ConditionId, observation.OBS_PK, inspectionIndex, ref inspectionMediaIndex);
            }

            //Inspection Media
            m_inspectionsMediaCreator.Execute(inspectionIndex, insPk, ref inspectionMediaIndex);
        }
    }

    /// <summary>
    /// Adds the media of one observation: photos become condition media, while clips become
    /// inspection media that take ids from the caller's shared counter.
    /// </summary>
    internal class MhV6ConditionsMediaCreator
    {
        /// <summary>
        /// Next MediaCondId; it grows across all observations handled by this instance.
        /// </summary>
        private int index;
        private readonly MediaModel m_mediaModel;
        private readonly DataExchangeExportConfig m_config;
        private readonly ValvariaModelExport m_model;
        private readonly MacpV6 m_standardModel;

        public MhV6ConditionsMediaCreator(ValvariaModelExport model, MacpV6 standardModel, DataExchangeContext context)
        {
            m_model = model;
            m_standardModel = standardModel;
            m_config = context.GetConfig<DataExchangeExportConfig>();
            // Falls back to a new MediaModel so files can always be appended below.
            m_mediaModel = context.GetMediaModel<MediaModel>() ?? new MediaModel();
            index = 1;
        }

        /// <summary>
        /// All three queries skip entries with a deleted mark and differ only by type code: PI1 or
        /// PI2 for photos, CLI for clips and CSC for sewer clips.
        /// </summary>
        public void Build(int conditionIndex, Guid obsPk, int inspectionIndex, ref int inspectionMediaIndex)
        {
            //Photos
            var subareaPhotos = m_model.NodeObservationMedias
                .Where(f => f.OMM_Observation_FK == obsPk && !f.OMM_Deleted.HasValue && (f.OMM_Type == "PI1" || f.OMM_Type == "PI2"))
                .ToList();

            //Clip
            var observationClips = m_model.NodeObservationMedias
                .Where(f => f.OMM_Observation_FK == obsPk && !f.OMM_Deleted.HasValue && f.OMM_Type == "CLI")
                .ToList();

            //SewerClip
            var observationSewerClips = m_model.NodeObservationMedias
                .Where(f => f.OMM_Observation_FK == obsPk && !f.OMM_Deleted.HasValue && f.OMM_Type == "CSC")
                .ToList();

            foreach (var subareaPhoto in subareaPhotos)
            {
                var whiskerV6SubareaPhoto = new MacpConditionMedia
                {
                    MediaCondId = index++,
                    ConditionId = conditionIndex,
                    ImagePath = @"Picture\Nod"
                };
                m_standardModel.ConditionsMedia.Add(whiskerV6SubareaPhoto);

                var picture = subareaPhoto.OMM_FileName;
                // The row stores the target name from GetTargetFileName rather than the original
                // name, and the output path below uses the same target name.
                var pictureTarget = picture.GetTargetFileName(m_mediaModel);
                whiskerV6SubareaPhoto.ImageReference = pictureTarget;
                // The source is read from the project's Picture\Nod folder and written to the same
                // relative folder beside the export file. For example, a.jpg in project C:\P is
                // read from C:\P\Picture\Nod\a.jpg.
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = System.IO.Path.Combine(m_config.ProjectPath, @"Picture\Nod", picture),
                    OutputFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(m_config.ExportFileName),
                        @"Picture\Nod", pictureTarget)
                });
            }

            foreach (var observationClip in observationClips)
            {
                var inspectionClip = new MacpInspectionMedia
                {
                    MediaId = inspectionMediaIndex++,
                    InspectionId = inspectionIndex,
                    VideoLocation = @"Video\Nod"
                };
                m_standardModel.InspectionsMedias.Add(inspectionClip);

                var clip = observationClip.OMM_FileName;
                var clipTarget = clip.GetTargetFileName(m_mediaModel);
                inspectionClip.VideoName = clipTarget;
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = System.IO.Path.Combine(m_config.ProjectPath, @"Video\Nod", clip),
                    OutputFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(m_config.ExportFileName),
                        @"Video\Nod", clipTarget)
                });
            }

            foreach (var observationSewerClip in observationSewerClips)
            {
                // Unlike plain clips, sewer clips keep their own stored folder as VideoLocation
                // instead of a fixed one.
                var inspectionSewerClip = new MacpInspectionMedia
                {
                    MediaId = inspectionMediaIndex++,
                    InspectionId = inspectionIndex,
                    VideoLocation = observationSewerClip.OMM_FilePath
                };
                m_standardModel.InspectionsMedias.Add(inspectionSewerClip);

                var sewerClip = observationSewerClip.OMM_FileName;
                var sewerClipTarget = sewerClip.GetTargetFileName(m_mediaModel);
                inspectionSewerClip.VideoName = sewerClipTarget;
                var filePath = observationSewerClip.OMM_FilePath;
                // The source is read from Module\CleverScan plus the clip's stored folder, and the
                // output keeps that stored folder as its relative path under the export directory.
                m_mediaModel.Files.Add(new MediaFileModel
                {
                    InputFile = System.IO.Path.Combine(m_config.ProjectPath, @"Module\CleverScan", filePath, sewerClip),
                    OutputFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(m_config.ExportFileName),
                        filePath, sewerClipTarget)
                });
            }
        }
    }
}
