/*
 * Turns the loaded ValvaRia export model into an NZPIM3 standard model: one Inspection per
 * surviving section inspection and one Observation per surviving observation, each numbered by
 * counters that run across the whole export. HandleRequestInternal must fill _standard, _model and
 * _mediaModel before PrepareStandardModel runs, because the row mapping reads all three.
 * PrepareStandardModel reads inspections, statistics, jobs, nodes, observations and media from
 * _model, and passes attached pictures and clips to PrepareMediaModel, keeping the file names it
 * reports. Operator lookups share the _operators cache, so CleanUp may only run after the standard
 * model has been built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Export
{
    public class NZPIM3ModelCreatingHandler : ModelCreatingHandler
    {
        protected ValvariaModelExport _model;
        protected MediaModel _mediaModel;
        /// <summary>
        /// Holds "3" or "4", copied into every Inspection.Standard by GetInspection.
        /// </summary>
        protected string _standard;
        protected string _mediaDestinationPath;
        /// <summary>
        /// When one of these letters is the third character of a three-letter op code, GetCondition
        /// drops it, so "XYS" becomes "XY" while "XYZ" is kept.
        /// </summary>
        private char[] _igonredOpcodeThirdChars = new char[] { 'S', 'M', 'L' };
        /// <summary>
        /// Keyed by the inspection's operator reference, with Guid.Empty standing in for a null
        /// reference; misses are stored as null too, so each key scans _model.Operators at most
        /// once.
        /// </summary>
        private Dictionary<Guid, OPERATOR> _operators = new Dictionary<Guid, OPERATOR>();

        public NZPIM3ModelCreatingHandler(DataExchangeHandler successor)
            : base(successor)
        {
            // Only a default; HandleRequestInternal sets the real value from the context's
            // standard name.
            _standard = "3";
        }

        public string TEXT_INSPECTION_DIRECTION_DOWNSTREAM { get; private set; }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(_context, "NZPIM3 MOATA");
            // "NZPIM3 MOATA" gives "3"; any other standard name gives "4".
            _standard = _context.StandardName == "NZPIM3 MOATA" ? "3" : "4";

            _model = _context.GetValvariaModel<ValvariaModelExport>();
            _mediaModel = _context.GetMediaModel<MediaModel>() ?? new MediaModel();

            // Passing GetInspection<Inspection> as the factory lets derived handlers reuse the
            // loop with their own Inspection subtype.
            var standardModel = PrepareStandardModel<Inspection>(GetInspection<Inspection>);
            _context.SetMediaModel(_mediaModel);
            _context.SetStandardModel(standardModel);
            CleanUp();
        }

        protected void CleanUp()
        {
            _operators = null;
        }

        protected NZPIM3StandardModel<T> PrepareStandardModel<T>(Func<SECTION, NODE, NODE, SECINSP, SECSTAT, SECSTAT, JOB, string, bool, int, T> getInspection) where T : Inspection
        {
            // Both counters run across the whole export, not per section: two inspections with 3
            // and 2 observations get SurveyIDs 1 and 2 and ObsIDs 1 through 5.
            int totalObsCounter = 0;
            int totalSurveyCounter = 0;
            var standardModel = new NZPIM3StandardModel<T>();
            // The model must contain at least one project, since the key is read from the first
            // one without a null check.
            string projectName = _model.Projects.FirstOrDefault().PRJ_Key;
            // Sorting by start date fixes the order in which SurveyIDs are handed out.
            foreach (var secInsp in _model.SectionInspections
                .Where(i => !i.INS_Deleted.HasValue)
                .OrderBy(i => i.INS_StartDate))
            {
                var section = secInsp.SECTION;
                if (section.OBJ_Deleted.HasValue)
                    continue;

                // The counter moves only after the deleted-section check, so skipped sections
                // leave no gaps in SurveyIDs.
                totalSurveyCounter++;
                // A direction of 1 gives true, which GetInspection receives as
                // isDownStreamInspection and which yields Setup "U" and MeasureFrom "U"; any other
                // value gives "D".
                var inspectionDirection = secInsp.INS_InspectionDir == 1;
                var fromNode = GetFromNode(section);
                var toNode = GetToNode(section);
                // Statistics are split by type: "STR" feeds the structural fields and "OPE" the
                // service fields, and only the first row of each type is used. Either may be null,
                // which GetInspection handles.
                var sectionStats = _model.SectionStatistics.Where(x => x.STA_Inspection_FK == secInsp.INS_PK).ToList();
                var strStats = sectionStats.FirstOrDefault(x => x.STA_Type == "STR");
                var serStat = sectionStats.FirstOrDefault(x => x.STA_Type == "OPE");
                var job = _model.Jobs.FirstOrDefault(x => x.JOB_PK == secInsp.INS_Job_FK);

                var inspection = getInspection(section, fromNode, toNode, secInsp, strStats, serStat, job, projectName, inspectionDirection, totalSurveyCounter);
                // Gathers clip names from all observations of this inspection; the result is
                // written to the inspection once the observation loop ends.
                string videoNames = null;
                // The inspection is added before its observations are processed; VideoRecorderNo
                // is set later on this same object.
                standardModel.Inspections.Add(inspection);
                foreach (var secObs in _model.SectionObservations.Where(o => o.OBS_Inspection_FK == secInsp.INS_PK && !o.OBS_Deleted.HasValue)
                        .OrderBy(t => t.OBS_SortOrder))
                {
                    totalObsCounter++;
                    // TotalScore is null when either score is null, because the nullable addition
                    // yields null. PhotoAttached starts as "False" and changes only if a picture
                    // is found below.
                    var observation = new Observation
                    {
                        ObsID = totalObsCounter.ToString(),
                        SurveyID = totalSurveyCounter.ToString(),
                        VideoCount = TimeCounterToSecounds(secObs.OBS_TimeCtr),
                        RelDistFrom = secObs.OBS_Distance.ToNullableString(),
                        Continuity = GetContinuousDefectCode(secObs),
                        Condition = GetCondition(secObs),
                        PositionFrom = secObs.OBS_ClockPos1.ToNullableString(),
                        PositionTo = secObs.OBS_ClockPos2.ToNullableString(),
                        Remarks = GetRemarks(secObs),
                        MeasureFrom = inspectionDirection ? "U" : "D",
                        RelDistTo = secObs.OBS_DistanceToGo.ToNullableString(),
                        Severity = secObs.OBS_O3_Value,
                        TotalScore = (secObs.OBS_ScoreS + secObs.OBS_ScoreO)?.ToString(),
                        PhotoAttached = "False"
                    };
                    var pictures = _model.SectionObservationMedias.Where(x => x.OMM_Observation_FK == secObs.OBS_PK && !x.OMM_Deleted.HasValue).ToList();
                    // Only the first "PI1" media row counts; further rows of that type are
                    // ignored.
                    var mediaModel1 = pictures.FirstOrDefault(x => x.OMM_Type == "PI1");
                    if (mediaModel1 != null)
                    {
                        var picName = string.Empty;
                        // The callback copies the prepared file name into picName; if it never
                        // runs, picName stays empty.
                        PrepareMediaModel(mediaModel1, x => picName = x, _mediaDestinationPath, null);
                        observation.PhotoNumber = mediaModel1.OMM_FileNo?.ToString();
                        observation.PhotoFileName = picName;
                        observation.PhotoAttached = "True";
                    }

                    var mediaModel2 = pictures.FirstOrDefault(x => x.OMM_Type == "PI2");
                    if (mediaModel2 != null)
                    {
                        var picName = string.Empty;
                        PrepareMediaModel(mediaModel2, x => picName = x, _mediaDestinationPath, null);
                        // A second picture is appended with a comma when the first exists, so file
                        // numbers 4 and 5 give PhotoNumber "4,5"; otherwise it fills the photo
                        // fields alone.
                        if (observation.PhotoAttached == "True")
                        {
                            observation.PhotoNumber = $"{observation.PhotoNumber},{mediaModel2.OMM_FileNo?.ToString()}";
                            observation.PhotoFileName = $"{observation.PhotoFileName},{picName}";
                        }
                        else
                        {
                            observation.PhotoNumber = mediaModel2.OMM_FileNo?.ToString();
                            observation.PhotoFileName = picName;
                            observation.PhotoAttached = "True";
                        }
                    }

                    // One "CLI" clip per observation is allowed, and clip names build up across
                    // observations, so "clip1" then "clip2" give "clip1,clip2" on the inspection.
                    var mediaModel3 = pictures.FirstOrDefault(x => x.OMM_Type == "CLI");
                    if (mediaModel3 != null)
                    {
                        var videoName = string.Empty;
                        var onMediaPrepared = new Action<string>(x => videoName = x);
                        PrepareMediaModel(mediaModel3, onMediaPrepared, _mediaDestinationPath, null);
                        if (videoNames == null)
                        {
                            videoNames = videoName;
                        }
                        else
                        {
                            videoNames = $"{videoNames},{videoName}";
                        }
                    }

                    standardModel.Observations.Add(observation);
                }
                inspection.VideoRecorderNo = videoNames;
            }

            return standardModel;
        }

        /// <summary>
        /// Numbers are formatted with invariant culture; "0.##" keeps at most two decimals, so 12.5
        /// gives "12.5" and 3 gives "3". Statistic fields are null when the statistic row is
        /// missing, but "0" when the row exists and the score is null. The inspected length goes to
        /// UsSurveyedDistance for a downstream inspection and to DsSurveyedDistance otherwise, with
        /// the other set to an empty string.
        /// </summary>
        private T GetInspection<T>(SECTION section, NODE fromNode, NODE toNode, SECINSP secInsp, SECSTAT strStats, SECSTAT serStat, JOB job, string projectName, bool isDownStreamInspection, int inspectionNumber) where T : Inspection, new()
        {
            var inspection = new T
            {
                SurveyID = inspectionNumber.ToString(),
                PipeAssetNo = section.OBJ_Key,
                Standard = _standard,
                US_Node = fromNode?.OBJ_Key,
                DS_Node = toNode?.OBJ_Key,
                Material = section.OBJ_Material,
                Diameter = section.OBJ_Size1.ToStringInvariantCulture("F0"),
                InspectedLength = secInsp.INS_InspectedLength.ToStringInvariantCulture("0.##"),
                DateStarted = secInsp.INS_StartDate?.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                CompStatus = GetCompletedCode(secInsp),
                SerGrade = GetGrade(serStat),
                StrGrade = GetGrade(strStats),
                Comments = secInsp.INS_Memo,
                StrPeakGrade = GetStrPeakGrade(strStats),
                SerPeakGrade = GetSerPeakGrade(serStat),
                StrPeak = strStats?.STA_PeakScore.GetValueOrDefault().ToString("0.##", CultureInfo.InvariantCulture),
                StrMean = strStats?.STA_MeanScore.GetValueOrDefault().ToString("0.##", CultureInfo.InvariantCulture),
                StrTotal = strStats?.STA_TotalScore.GetValueOrDefault().ToString("0.##", CultureInfo.InvariantCulture),
                StrNoDef = strStats?.STA_DefectCount.GetValueOrDefault().ToString(),
                SerPeak = serStat?.STA_PeakScore.GetValueOrDefault().ToString("0.##", CultureInfo.InvariantCulture),
                SerMean = serStat?.STA_MeanScore.GetValueOrDefault().ToString("0.##", CultureInfo.InvariantCulture),
                SerTotal = serStat?.STA_TotalScore.GetValueOrDefault().ToString("0.##", CultureInfo.InvariantCulture),
                SerNoDef = serStat?.STA_DefectCount.GetValueOrDefault().ToString(),
                PipeStatus = secInsp.INS_Operating,
                DownDepth = section.OBJ_ToNodeDepth.ToStringInvariantCulture("0.##"),
                UpDepth = section.OBJ_FromNodeDepth.ToStringInvariantCulture("0.##"),
                DiaHeight = section.OBJ_Size2.ToStringInvariantCulture("F0"),
                Weather = secInsp.INS_Weather,
                JointSpacing = section.OBJ_PipeLength.ToStringInvariantCulture("0.##"),
                ContractNo = job?.JOB_ContractNumber,
                ProjectName = projectName,
                DownNodeType = toNode?.OBJ_NodeType,
                UpNodeType = fromNode?.OBJ_NodeType,
                PreCleaned = GetCleanedFlag(secInsp.INS_CleanedMethod),
                Setup = isDownStreamInspection ? "U" : "D",
                UpLocation = fromNode?.OBJ_Street,
                Contractor = secInsp.INS_Present,
                SurveyedBy = GetOperator(secInsp)?.OP_Key,
                Use = section.OBJ_Usage,
                Shape = section.OBJ_Shape,
                JobNumber = job?.JOB_Number,
                TimeStarted = secInsp.INS_StartTime?.ToString("HH:mm:ss"),
                DownLocation = toNode?.OBJ_Street,
                UsSurveyedDistance = isDownStreamInspection ? secInsp.INS_InspectedLength.ToStringInvariantCulture("0.##") : string.Empty,
                DsSurveyedDistance = isDownStreamInspection ? string.Empty : secInsp.INS_InspectedLength.ToStringInvariantCulture("0.##")
            };

            return inspection;
        }

        /// <summary>
        /// For "IS" and "IE" the Q1 value and the memo are joined: Q1 "A" and memo "B" give "A, B",
        /// a blank Q1 gives just the memo, and an empty memo leaves Q1 as it is. A memo of only
        /// spaces is still appended, because only null or empty memos are skipped. Other codes
        /// return the memo alone.
        /// </summary>
        private string GetRemarks(SECOBS secObs)
        {
            if (secObs.OBS_OpCode == "IS" || secObs.OBS_OpCode == "IE")
            {
                var startStop = secObs.OBS_Q1_Value;
                if (!string.IsNullOrEmpty(secObs.OBS_Memo))
                {
                    if (string.IsNullOrWhiteSpace(startStop))
                    {
                        startStop = secObs.OBS_Memo;
                    }
                    else
                    {
                        startStop = $"{startStop}, {secObs.OBS_Memo}";
                    }
                }

                return startStop;
            }

            return secObs.OBS_Memo;
        }

        /// <summary>
        /// OBS_OpCode must not be null. Codes that are not three characters long come back
        /// unchanged.
        /// </summary>
        private string GetCondition(SECOBS secObs)
        {
            var opCode = secObs.OBS_OpCode;
            if (opCode.Length == 3 && _igonredOpcodeThirdChars.Contains(opCode[2]))
            {
                return opCode.Substring(0, 2);
            }

            return opCode;
        }

        /// <summary>
        /// Expects "hh:mm:ss" at the start of the counter. Anything shorter than 8 characters gives
        /// null, and longer text is cut to 8, so "01:02:03.5" gives "3723". A part that fails to
        /// parse counts as 0, so "01:xx:03" gives "3603".
        /// </summary>
        private string TimeCounterToSecounds(string counter)
        {
            if (string.IsNullOrWhiteSpace(counter) || counter.Length < 8)
            {
                return null;
            }

            if (counter.Length > 8)
            {
                counter = counter.Substring(0, 8);
            }

            var timeSplit = counter.Split(':');
            if (timeSplit.Length != 3)
            {
                return null;
            }

            int.TryParse(timeSplit[0], out var hour);
            int.TryParse(timeSplit[1], out var minute);
            int.TryParse(timeSplit[2], out var second);

            return ((hour * 3600) + (minute * 60) + second).ToString();
        }

        /// <summary>
        /// "NC" maps to "N" and the three listed methods map to "Y"; every other value, null
        /// included, gives null.
        /// </summary>
        private string GetCleanedFlag(string cleaned)
        {
            if (cleaned == "NC")
            {
                return "N";
            }

            if (cleaned == "FCDR" || cleaned == "FCD" || cleaned == "LC")
            {
                return "Y";
            }

            return null;
        }

        /// <summary>
        /// Each threshold is exclusive: a peak of 50 gives "4" and 51 gives "5"; 15 gives "1" and
        /// 16 gives "2". A missing statistic or peak score gives null.
        /// </summary>
        protected string GetStrPeakGrade(SECSTAT stat)
        {
            const int u1 = 50;
            const int u2 = 34;
            const int m = 20;
            const int l = 15;

            if (stat?.STA_PeakScore == null)
            {
                return null;
            }

            var peakScore = stat.STA_PeakScore;
            if (peakScore > u1)
            {
                return "5";
            }
            if (peakScore > u2)
            {
                return "4";
            }
            if (peakScore > m)
            {
                return "3";
            }
            if (peakScore > l)
            {
                return "2";
            }

            return "1";
        }

        /// <summary>
        /// Same banding as GetStrPeakGrade with lower limits: 31 gives "5", 30 gives "4", 4 gives
        /// "2", and 3 or less gives "1".
        /// </summary>
        protected string GetSerPeakGrade(SECSTAT stat)
        {
            const int u1 = 30;
            const int u2 = 15;
            const int m = 7;
            const int l = 3;

            if (stat?.STA_PeakScore == null)
            {
                return null;
            }

            var peakScore = stat.STA_PeakScore;
            if (peakScore > u1)
            {
                return "5";
            }

            if (peakScore > u2)
            {
                return "4";
            }

            if (peakScore > m)
            {
                return "3";
            }

            if (peakScore > l)
            {
                return "2";
            }

            return "1";
        }

        /// <summary>
        /// A missing statistic, a null grade, or a grade of zero or less falls back to "1".
        /// Otherwise the int cast drops any fraction, so 3.7 gives "3".
        /// </summary>
        protected string GetGrade(SECSTAT stat)
        {
            if (stat?.STA_HighestGrade == null || stat.STA_HighestGrade <= 0)
            {
                return "1";
            }

            return ((int)stat.STA_HighestGrade.GetValueOrDefault()).ToString();
        }

        /// <summary>
        /// Returns null when no node has the section's from-node reference; GetInspection reads
        /// node fields with null-conditional access for that case.
        /// </summary>
        private NODE GetFromNode(SECTION section)
        {
            var node = _model.Nodes.FirstOrDefault(n => n.OBJ_PK == section.OBJ_FromNode_REF);
            if (node != null)
            {
                return node;
            }

            return null;
        }

        /// <summary>
        /// Same lookup as GetFromNode, but keyed by the to-node reference.
        /// </summary>
        private NODE GetToNode(SECTION section)
        {
            var node = _model.Nodes.FirstOrDefault(n => n.OBJ_PK == section.OBJ_ToNode_REF);
            if (node != null)
            {
                return node;
            }

            return null;
        }

        /// <summary>
        /// Needs the _operators cache to still exist, so it must not be called after CleanUp.
        /// </summary>
        protected OPERATOR GetOperator(IObjectInspection inspection)
        {
            var operatorId = inspection.INS_Operator_REF ?? Guid.Empty;
            if (_operators.TryGetValue(operatorId, out var cached))
            {
                return cached;
            }

            var op = _model.Operators.FirstOrDefault(o => o.OP_PK == inspection.INS_Operator_REF);
            _operators[operatorId] = op;

            return op;
        }

        /// <summary>
        /// Combined is checked first ("CUI" if also abandoned, otherwise "CIC"), then completed
        /// ("IC"), then abandoned ("UI"). An inspection with none of these flags gives null.
        /// </summary>
        protected string GetCompletedCode(SECINSP secInsp)
        {
            if (secInsp.V_INS_Combined)
            {
                return secInsp.V_INS_Abandoned ? "CUI" : "CIC";
            }

            if (secInsp.V_INS_Completed)
                return "IC";

            return secInsp.V_INS_Abandoned ? "UI" : null;
        }

        /// <summary>
        /// Needs both codes non-blank and Code1 at least two characters long; otherwise it returns
        /// null.
        /// </summary>
        private static string GetContinuousDefectCode(IObservation observation)
        {
            if (string.IsNullOrWhiteSpace(observation.OBS_CD_Code2) || string.IsNullOrWhiteSpace(observation.OBS_CD_Code1) || observation.OBS_CD_Code1.Length < 2)
            {
                return null;
            }

            // Keeps the first character and reparses the rest as an integer, dropping leading
            // zeros, so "S01" gives "S1". The rest must be an integer or int.Parse throws.
            return $"{observation.OBS_CD_Code1.Substring(0, 1)}{int.Parse(observation.OBS_CD_Code1.Substring(1))}";
        }
    }
}
