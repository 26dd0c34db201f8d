using System;
using System.Globalization;
using System.IO;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Entities;
using Inspection = TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Entities.Inspection;

namespace TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Export
{
    /// <summary>
    /// Builds the NZPIM4 model from the project database, reusing the NZPIM3 preparation and
    /// skipping media files of 5 GB or more.
    /// </summary>
    public class NZPIM4ModelCreatingHandler : NZPIM3ModelCreatingHandler
    {
        /// <summary>
        /// 5 GiB = 5 × 1,073,741,824 = 5,368,709,120 bytes.
        /// </summary>
        private const long MAX_FILE_LENGHT = 5368709120; // 5 * 1024 * 1024 * 1024
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Export.NZPIM4ModelCreatingHandler";

        private readonly string _fileLimitExceeds1msg, _fileLimitExceeds2msg;

        protected override string StatusText => Translation.Txt(CLASS_NAME, "PrepareStandardModelStep", "Preparation of models and data");

        public NZPIM4ModelCreatingHandler(DataExchangeHandler successor) : base(successor)
        {
            // Default until HandleRequestInternal sets the standard from the context's standard
            // name.
            _standard = "4";
            _fileLimitExceeds1msg = Translation.Txt(CLASS_NAME, "FileLimitExceeds1", "Bypassed ");
            _fileLimitExceeds2msg = Translation.Txt(CLASS_NAME, "FileLimitExceeds2", " - file exceeds maximum allowed size.");
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var inspectionsModel = new NZPIM3StandardModel<Inspection>();
            EnsureStandardIsValid(_context, "NZPIM4 MOATA");
            // Only "NZPIM4 MOATA" writes "4" in the Standard column; any other accepted name
            // writes "3".
            _standard = _context.StandardName == "NZPIM4 MOATA" ? "4" : "3";
            var exportConfig = _context.GetConfig<DataExchangeExportConfig>();
            // Media go into the same TMP folder the file handler later zips.
            _mediaDestinationPath = Path.Combine(Path.GetDirectoryName(exportConfig.ExportFileName), "TMP");

            _model = _context.GetValvariaModel<ValvariaModelExport>();
            // Keeps any media model an earlier handler has stored, otherwise starts an empty one.
            _mediaModel = _context.GetMediaModel<MediaModel>() ?? new MediaModel();
            inspectionsModel = PrepareStandardModel(GetInspection<Inspection>);
            _context.SetMediaModel(_mediaModel);
            _context.SetStandardModel(inspectionsModel);
            CleanUp();
        }

        /// <summary>
        /// Maps one section inspection to a survey row; section and secInsp must be non-null, while
        /// nodes, job and stats may be null.
        /// </summary>
        private T GetInspection<T>(Data.EF.SECTION section, Data.EF.NODE fromNode, Data.EF.NODE toNode, Data.EF.SECINSP secInsp, Data.EF.SECSTAT strStats, Data.EF.SECSTAT serStat, Data.EF.JOB job, string projectName, bool isDownStreamInspection, int inspectionNumber) where T : Inspection, new()
        {
            T inspection = new T();
            // SurveyID is the running inspection number, not a database key.
            inspection.SurveyID = inspectionNumber.ToString();
            inspection.PipeAssetNo = section.OBJ_Key;
            inspection.Standard = _standard;
            inspection.US_Node = fromNode?.OBJ_Key;
            inspection.DS_Node = toNode?.OBJ_Key;
            inspection.Material = section.OBJ_Material;
            // "F0" rounds to a whole number, e.g. 225.4 becomes "225".
            inspection.Diameter = section.OBJ_Size1.ToStringInvariantCulture("F0");
            // "0.##" keeps at most two decimals and drops trailing zeros, e.g. 12.5 gives "12.5"
            // and 12.0 gives "12".
            inspection.InspectedLength = secInsp.INS_InspectedLength.ToStringInvariantCulture("0.##");
            inspection.DateStarted = secInsp.INS_StartDate?.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            inspection.CompStatus = GetCompletedCode(secInsp);
            inspection.SerGrade = GetGrade(serStat);
            inspection.StrGrade = GetGrade(strStats);
            inspection.Comments = secInsp.INS_Memo;
            inspection.StrPeakGrade = GetStrPeakGrade(strStats);
            inspection.SerPeakGrade = GetSerPeakGrade(serStat);
            // Missing stats are written as 0 rather than left empty.
            inspection.StrPeak = (strStats?.STA_PeakScore ?? 0).ToString("0.##", CultureInfo.InvariantCulture);
            inspection.StrMean = (strStats?.STA_MeanScore ?? 0).ToString("0.##", CultureInfo.InvariantCulture);
            inspection.StrTotal = (strStats?.STA_TotalScore ?? 0).ToString("0.##", CultureInfo.InvariantCulture);
            inspection.StrNoDef = (strStats?.STA_DefectCount ?? 0).ToString();
            inspection.SerPeak = (serStat?.STA_PeakScore ?? 0).ToString("0.##", CultureInfo.InvariantCulture);
            inspection.SerMean = (serStat?.STA_MeanScore ?? 0).ToString("0.##", CultureInfo.InvariantCulture);
            inspection.SerTotal = (serStat?.STA_TotalScore ?? 0).ToString("0.##", CultureInfo.InvariantCulture);
            inspection.SerNoDef = (serStat?.STA_DefectCount ?? 0).ToString();
            inspection.PipeStatus = secInsp.INS_Operating;
            inspection.DownDepth = section.OBJ_ToNodeDepth.ToStringInvariantCulture("0.##");
            inspection.UpDepth = section.OBJ_FromNodeDepth.ToStringInvariantCulture("0.##");
            inspection.DiaHeight = section.OBJ_Size2.ToStringInvariantCulture("F0");
            inspection.Weather = secInsp.INS_Weather;
            inspection.JointSpacing = section.OBJ_PipeLength.ToStringInvariantCulture("0.##");
            inspection.ContractNo = job?.JOB_ContractNumber;
            inspection.ProjectName = projectName;
            inspection.DownNodeType = toNode?.OBJ_NodeType;
            inspection.UpNodeType = fromNode?.OBJ_NodeType;
            inspection.PreCleaned = secInsp.INS_CleanedMethod;
            // A downstream inspection is recorded as set up at the upstream end ("U"), otherwise
            // "D".
            inspection.Setup = isDownStreamInspection ? "U" : "D";
            inspection.UpLocation = fromNode?.OBJ_Street;
            inspection.Contractor = secInsp.INS_Present;
            inspection.SurveyedBy = GetOperator(secInsp)?.OP_Key;
            inspection.Use = section.OBJ_Usage;
            inspection.Shape = section.OBJ_Shape;
            inspection.JobNumber = job?.JOB_Number;
            inspection.TimeStarted = secInsp.INS_StartTime?.ToString("HH:mm:ss");
            inspection.DownLocation = toNode?.OBJ_Street;
            // The inspected length fills only one of the two surveyed-distance columns; the other
            // is left empty, depending on direction.
            inspection.UsSurveyedDistance = isDownStreamInspection ? secInsp.INS_InspectedLength.ToStringInvariantCulture("0.##") : string.Empty;
            inspection.DsSurveyedDistance = isDownStreamInspection ? string.Empty : secInsp.INS_InspectedLength.ToStringInvariantCulture("0.##");
            inspection.PurposeOfInspection = secInsp.INS_Purpose;
            inspection.NameOfCoder = secInsp.INS_Observer;
            inspection.LiningMaterial = secInsp.INS_LiningMaterial;
            inspection.LiningType = secInsp.INS_LiningType;
            // Both are always null, so these columns are written as blank values.
            inspection.OperationOfPipeline = null;
            inspection.ParallelLine = null;
            // A missing pipe length becomes "0", while JointSpacing from the same field stays
            // null.
            inspection.PipeLength = (section.OBJ_PipeLength ?? 0).ToString("0.##", CultureInfo.InvariantCulture);
            return inspection;
        }

        /// <summary>
        /// Files of 5 GiB or more are logged and not added to the media model, so they never reach
        /// the zip. Missing files still go to the base method.
        /// </summary>
        protected override void PrepareMediaModel(string inputFilePath, string inputFileName, Action<string> updateFileNameAction, string outputDirectoryPath = null, string targetFileName = null)
        {
            var file = Path.Combine(inputFilePath, inputFileName);
            if (File.Exists(file))
            {
                var fi = new FileInfo(file);
                // ">=" means a file of exactly 5,368,709,120 bytes is also skipped.
                if (fi.Length >= MAX_FILE_LENGHT)
                {
                    _context.LogWarning(_fileLimitExceeds1msg + fi.FullName + _fileLimitExceeds2msg);
                    return;
                }
            }
            base.PrepareMediaModel(inputFilePath, inputFileName, updateFileNameAction, outputDirectoryPath, targetFileName);
        }

        public override void EstimateRequest(DataExchangeContext context)
        {
            context.ProgressInfo.StepsCount += 1;
            NextHandlerEstimateRequest(context);
        }
    }
}
