/*
 * Writes an NZPIM3 standard model out as two CSV files, Surveys.csv for inspections and
 * Observations.csv for observations, both placed in the directory of the configured export file
 * name. The handler takes the export config and the model from the context and stores the config
 * in a field. It then writes inspections before observations. Each row is built from
 * Extensions.WriteValue calls, which add a comma after every field and quote values that hold CSV
 * special characters; the last field of each row is written with WriteLine. An empty list produces
 * no file.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Entities;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Export
{
    public class NZPIM3FileExportingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Set at the start of HandleRequestInternal and read by WriteInspections, so
        /// WriteInspections must not run before it is assigned.
        /// </summary>
        protected DataExchangeExportConfig _config;

        /// <summary>
        /// The successor is passed to the base handler unchanged, and this constructor adds no
        /// setup of its own.
        /// </summary>
        public NZPIM3FileExportingHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _config = context.GetConfig<DataExchangeExportConfig>();

            var model = context.GetStandardModel<NZPIM3StandardModel<Inspection>>();

            WriteInspections(model.Inspections);

            // Observations.csv goes beside Surveys.csv: only the directory part of ExportFileName
            // is kept and the fixed name is joined to it, so C:\out\export.csv gives
            // C:\out\Observations.csv.
            WriteObservations(model.Observations, Path.Combine(Path.GetDirectoryName(_config.ExportFileName), "Observations.csv"));
        }

        private void WriteInspections(List<Inspection> inspections)
        {
            // With no inspections, Surveys.csv is never opened, so any file already at that path
            // is left as it was.
            if (inspections.Count == 0)
                return;

            var filePath = Path.Combine(Path.GetDirectoryName(_config.ExportFileName), "Surveys.csv");

            // FileMode.Create is requested, so a file left by an earlier export is replaced rather
            // than appended to. The writer is disposed when the block ends.
            using (var stream = new FileStreamProvider().Open(filePath, FileMode.Create, FileAccess.Write, FileShare.Read, Encoding.UTF8))
            {
                // The 46 header names must stay in the same order as the 46 writes below. The
                // line_length column is filled from InspectedLength.
                stream.WriteLine("SurveyID,PipeAssetNo,Standard,US_Node,DS_Node,Material,Diameter,line_length,DateStarted,CompStatus,SerGrade,StrGrade,comments,StrPeakGrade,SerPeakGrade,StrPeak,StrMean,StrTotal,StrNoDef,SerPeak,SerMean,SerTotal,SerNoDef,PipeStatus,DownDepth,UpDepth,Dia_Height,VideoRecorderNo,Weather,JointSpacing,ContractNo,ProjectName,DownNodeType,UpNodeType,PreCleaned,Setup,UpLocation,Contractor,SurveyedBy,Use,Shape,JobNumber,TimeStarted,DownLocation,US Surveyed Distance,DS Surveyed Distance");

                foreach (var inspection in inspections)
                {
                    stream.WriteValue(inspection.SurveyID);
                    stream.WriteValue(inspection.PipeAssetNo);
                    stream.WriteValue(inspection.Standard);
                    stream.WriteValue(inspection.US_Node);
                    stream.WriteValue(inspection.DS_Node);
                    stream.WriteValue(inspection.Material);
                    stream.WriteValue(inspection.Diameter);
                    stream.WriteValue(inspection.InspectedLength);
                    stream.WriteValue(inspection.DateStarted);
                    stream.WriteValue(inspection.CompStatus);
                    stream.WriteValue(inspection.SerGrade);
                    stream.WriteValue(inspection.StrGrade);
                    stream.WriteValue(inspection.Comments);
                    stream.WriteValue(inspection.StrPeakGrade);
                    stream.WriteValue(inspection.SerPeakGrade);
                    stream.WriteValue(inspection.StrPeak);
                    stream.WriteValue(inspection.StrMean);
                    stream.WriteValue(inspection.StrTotal);
                    stream.WriteValue(inspection.StrNoDef);
                    stream.WriteValue(inspection.SerPeak);
                    stream.WriteValue(inspection.SerMean);
                    stream.WriteValue(inspection.SerTotal);
                    stream.WriteValue(inspection.SerNoDef);
                    stream.WriteValue(inspection.PipeStatus);
                    stream.WriteValue(inspection.DownDepth);
                    stream.WriteValue(inspection.UpDepth);
                    stream.WriteValue(inspection.DiaHeight);
                    stream.WriteValue(inspection.VideoRecorderNo);
                    stream.WriteValue(inspection.Weather);
                    stream.WriteValue(inspection.JointSpacing);
                    stream.WriteValue(inspection.ContractNo);
                    stream.WriteValue(inspection.ProjectName);
                    stream.WriteValue(inspection.DownNodeType);
                    stream.WriteValue(inspection.UpNodeType);
                    stream.WriteValue(inspection.PreCleaned);
                    stream.WriteValue(inspection.Setup);
                    stream.WriteValue(inspection.UpLocation);
                    stream.WriteValue(inspection.Contractor);
                    stream.WriteValue(inspection.SurveyedBy);
                    stream.WriteValue(inspection.Use);
                    stream.WriteValue(inspection.Shape);
                    stream.WriteValue(inspection.JobNumber);
                    stream.WriteValue(inspection.TimeStarted);
                    stream.WriteValue(inspection.DownLocation);
                    stream.WriteValue(inspection.UsSurveyedDistance);
                    // The last field goes through WriteLine instead of WriteValue, so the row ends
                    // without the trailing comma WriteValue would add.
                    stream.WriteLine(inspection.DsSurveyedDistance);
                }
            }
        }

        /// <summary>
        /// Unlike WriteInspections, this method takes the target path as a parameter and does not
        /// read _config, so a subclass can call it with any path.
        /// </summary>
        protected void WriteObservations(List<Observation> observations, string filePath)
        {
            // With no observations, no Observations.csv is created or overwritten.
            if (observations.Count == 0)
                return;

            using (var stream = new FileStreamProvider().Open(filePath, FileMode.Create, FileAccess.Write, FileShare.Read, Encoding.UTF8))
            {
                // The 16 header names match the 16 writes in each row and must stay in the same
                // order.
                stream.WriteLine("ObsID,SurveyID,VideoCount,PhotoNumber,PhotoFileName,RelDistFrom,Continuity,Condition,PositionFrom,PositionTo,Remarks,PhotoAttached,MeasureFrom,RelDistTo,Severity,TotalScore");

                foreach (var observation in observations)
                {
                    stream.WriteValue(observation.ObsID);
                    stream.WriteValue(observation.SurveyID);
                    stream.WriteValue(observation.VideoCount);
                    stream.WriteValue(observation.PhotoNumber);
                    stream.WriteValue(observation.PhotoFileName);
                    stream.WriteValue(observation.RelDistFrom);
                    stream.WriteValue(observation.Continuity);
                    stream.WriteValue(observation.Condition);
                    stream.WriteValue(observation.PositionFrom);
                    stream.WriteValue(observation.PositionTo);
                    stream.WriteValue(observation.Remarks);
                    stream.WriteValue(observation.PhotoAttached);
                    stream.WriteValue(observation.MeasureFrom);
                    stream.WriteValue(observation.RelDistTo);
                    stream.WriteValue(observation.Severity);
                    // The row is closed with WriteLine, so no comma follows the final column.
                    stream.WriteLine(observation.TotalScore);
                }
            }
        }
    }

    internal static class Extensions
    {
        /// <summary>
        /// Any of these characters in a value makes WriteValue quote that value.
        /// </summary>
        private static readonly char[] CsvSpecialCharacters = { ',', '"', '\r', '\n' };

        /// <summary>
        /// Writes one field followed by its separating comma. A null value writes only the comma,
        /// giving an empty field: null followed by "x" yields ",x,".
        /// </summary>
        internal static void WriteValue(this IFileStreamWrapper stream, string value)
        {
            if (value != null)
            {
                // Values containing a comma, a quote or a line break are quoted; others are written
                // as is.
                if (value.IndexOfAny(CsvSpecialCharacters) >= 0)
                    value = MakeCsvSafe(value);
                stream.Write(value);
            }

            stream.Write(",");
        }

        private static string MakeCsvSafe(string value)
        {
            // Doubles each embedded quote and wraps the whole value in quotes, so a,"b" becomes
            // "a,""b""".
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
