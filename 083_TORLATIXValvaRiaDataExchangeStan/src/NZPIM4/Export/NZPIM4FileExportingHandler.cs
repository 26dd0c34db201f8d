/*
 * Exports surveys and observations as CSV files packed into one zip at the configured export path.
 * The handler writes Surveys.csv and Observations.csv into a TMP folder beside the target file,
 * zips that folder into the target, then deletes the folder. It reuses the base NZPIM3 handler's
 * observation writer and its _config field. HandleRequestInternal must set _config before anything
 * else, because CreateZipFile reads the export path from it. Each stage advances the shared
 * progress counter with a translated status message.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Export;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Entities;
using Inspection = TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Entities.Inspection;

namespace TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Export
{
    public class NZPIM4FileExportingHandler : NZPIM3FileExportingHandler
    {
        /// <summary>
        /// Scope string passed to Translation.Txt, so every message in this class is looked up
        /// under this name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.NZPIM4.Export.NZPIM4FileExportingHandler";
        protected override string StatusText => Translation.Txt(CLASS_NAME, "WritingStep", "Starting writing handler ...");

        public NZPIM4FileExportingHandler(DataExchangeHandler successor) : base(successor) { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // _config has to be assigned here first, because both the temp-folder path and
            // CreateZipFile depend on ExportFileName.
            _config = context.GetConfig<DataExchangeExportConfig>();
            // The temp folder sits beside the export file, e.g. "C:\out\job.zip" gives
            // "C:\out\TMP". An existing TMP folder is reused as is, so any files already in it are
            // zipped and then deleted along with it.
            var tempFolder = Path.Combine(Path.GetDirectoryName(_config.ExportFileName), "TMP");
            if (!Directory.Exists(tempFolder))
            {
                Directory.CreateDirectory(tempFolder);
            }

            var surveysFile = Path.Combine(tempFolder, "Surveys.csv");
            var observationsFile = Path.Combine(tempFolder, "Observations.csv");

            // The alias above makes T the NZPIM4 Inspection, so the context must hold a model of
            // exactly that generic type.
            var inspectionsModel = context.GetStandardModel<NZPIM3StandardModel<Inspection>>();

            context.ProgressInfo.Increment(1, Translation.Txt(CLASS_NAME, "InspectionsStep", "Writing to Surveys.csv"));
            // An empty inspections list produces no Surveys.csv at all, not even a header row.
            WriteInspections(inspectionsModel.Inspections, surveysFile);

            context.ProgressInfo.Increment(1, Translation.Txt(CLASS_NAME, "ObservationsStep", "Writing to Observations.csv"));
            WriteObservations(inspectionsModel.Observations, observationsFile);

            // Zipping is done only after both writers have closed their streams, so the files are
            // complete when they are read.
            CreateZipFile(context, tempFolder);
        }

        private void CreateZipFile(DataExchangeContext context, string tmpPath)
        {
            context.ProgressInfo.Increment(1, Translation.Txt(CLASS_NAME, "CreatingZipStep", "Creating zip file ..."));
            // CreateFromDirectory stores entries relative to tmpPath, so the two CSV files land at
            // the zip's root. It throws if ExportFileName already exists.
            System.IO.Compression.ZipFile.CreateFromDirectory(tmpPath, _config.ExportFileName);

            context.ProgressInfo.Increment(1, Translation.Txt(CLASS_NAME, "CleaningTmpStep", "Cleaning ..."));
            // This is reached only if zipping succeeded, so a failure leaves the TMP folder in
            // place.
            Directory.Delete(tmpPath, recursive: true);
        }

        private void WriteInspections(List<Inspection> inspections, string filePath)
        {
            // Returning here, before opening the stream, is what leaves no file behind for an
            // empty list.
            if (inspections.Count == 0)
            {
                return;
            }

            // FileMode.Create truncates any earlier Surveys.csv. FileShare.Read lets other readers
            // open the file while it is being written.
            using (var sw = new FileStreamProvider().Open(filePath, FileMode.Create, FileAccess.Write, FileShare.Read, Encoding.UTF8))
            {
                // The header holds 53 columns and the body below makes 53 writes per row. Header
                // names and write calls must be kept in the same order.
                sw.WriteLine("SurveyID,PipeAssetNo,Standard,US_Node,DS_Node,Material,Diameter,line_length,Lining material,Lining type,DateStarted,CompStatus,SerGrade,StrGrade,comments,StrPeakGrade,SerPeakGrade,StrPeak,StrMean,StrTotal,StrNoDef,SerPeak,SerMean,SerTotal,SerNoDef,PipeStatus,DownDepth,UpDepth,Dia_Height,VideoRecorderNo,Weather,JointSpacing,ContractNo,ProjectName,DownNodeType,UpNodeType,PreCleaned,Setup,UpLocation,Contractor,SurveyedBy,Use,Shape,JobNumber,TimeStarted,DownLocation,US Surveyed Distance,DS Surveyed Distance,Purpose of inspection,Operation of Pipeline,Parallel Line,Pipe Length,Name of Coder");

                foreach (var inspection in inspections)
                {
                    // All fields but the last go through WriteValue. The row is closed by the
                    // WriteLine on NameOfCoder.
                    sw.WriteValue(inspection.SurveyID);
                    sw.WriteValue(inspection.PipeAssetNo);
                    sw.WriteValue(inspection.Standard);
                    sw.WriteValue(inspection.US_Node);
                    sw.WriteValue(inspection.DS_Node);
                    sw.WriteValue(inspection.Material);
                    sw.WriteValue(inspection.Diameter);
                    // The order continues InspectedLength, LiningMaterial, LiningType, matching
                    // "line_length,Lining material,Lining type" in the header.
                    sw.WriteValue(inspection.InspectedLength);
                    sw.WriteValue(inspection.LiningMaterial);
                    sw.WriteValue(inspection.LiningType);
                    sw.WriteValue(inspection.DateStarted);
                    sw.WriteValue(inspection.CompStatus);
                    sw.WriteValue(inspection.SerGrade);
                    sw.WriteValue(inspection.StrGrade);
                    sw.WriteValue(inspection.Comments);
                    sw.WriteValue(inspection.StrPeakGrade);
                    sw.WriteValue(inspection.SerPeakGrade);
                    sw.WriteValue(inspection.StrPeak);
                    sw.WriteValue(inspection.StrMean);
                    sw.WriteValue(inspection.StrTotal);
                    sw.WriteValue(inspection.StrNoDef);
                    sw.WriteValue(inspection.SerPeak);
                    sw.WriteValue(inspection.SerMean);
                    sw.WriteValue(inspection.SerTotal);
                    sw.WriteValue(inspection.SerNoDef);
                    sw.WriteValue(inspection.PipeStatus);
                    sw.WriteValue(inspection.DownDepth);
                    sw.WriteValue(inspection.UpDepth);
                    sw.WriteValue(inspection.DiaHeight);
                    sw.WriteValue(inspection.VideoRecorderNo);
                    sw.WriteValue(inspection.Weather);
                    sw.WriteValue(inspection.JointSpacing);
                    sw.WriteValue(inspection.ContractNo);
                    sw.WriteValue(inspection.ProjectName);
                    sw.WriteValue(inspection.DownNodeType);
                    sw.WriteValue(inspection.UpNodeType);
                    sw.WriteValue(inspection.PreCleaned);
                    sw.WriteValue(inspection.Setup);
                    sw.WriteValue(inspection.UpLocation);
                    sw.WriteValue(inspection.Contractor);
                    sw.WriteValue(inspection.SurveyedBy);
                    sw.WriteValue(inspection.Use);
                    sw.WriteValue(inspection.Shape);
                    sw.WriteValue(inspection.JobNumber);
                    sw.WriteValue(inspection.TimeStarted);
                    sw.WriteValue(inspection.DownLocation);
                    sw.WriteValue(inspection.UsSurveyedDistance);
                    sw.WriteValue(inspection.DsSurveyedDistance);
                    // These five NZPIM4 fields fill the last header columns in this order. A new
                    // column must go before the final WriteLine, or else take over its role of
                    // ending the row.
                    sw.WriteValue(inspection.PurposeOfInspection);
                    sw.WriteValue(inspection.OperationOfPipeline);
                    sw.WriteValue(inspection.ParallelLine);
                    sw.WriteValue(inspection.PipeLength);
                    sw.WriteLine(inspection.NameOfCoder);
                }
            }
        }

        public override void EstimateRequest(DataExchangeContext context)
        {
            // Adds five steps to the shared step count, then passes the estimate on so each
            // handler in the chain adds its own share.
            context.ProgressInfo.StepsCount += 5;
            NextHandlerEstimateRequest(context);
        }
    }
}
