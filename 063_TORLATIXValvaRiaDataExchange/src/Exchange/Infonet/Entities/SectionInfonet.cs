/*
 * Describes one Infonet section record as a flat row. Each property carries an InfonetDataExchange
 * attribute that gives a column name and an index, and the indexes run from 0 to 65 without gaps
 * or repeats. Numeric and date properties are nullable, so a record can hold no value for them
 * instead of zero or a default date. The two DateTime properties also carry DisplayFormat
 * patterns, one for the day and one for the time of day.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Entities
{
    internal class SectionInfonet
    {
        /// <summary>
        /// SurveyID is the first column, index 0. It is a nullable int, so a row can be held
        /// without one.
        /// </summary>
        [InfonetDataExchange("SurveyID", 0)]
        public int? SurveyId { get; set; }

        [InfonetDataExchange("Asset", 1)]
        public string Asset { get; set; }

        [InfonetDataExchange("Insp", 2)]
        public string Insp { get; set; }

        [InfonetDataExchange("Obs", 3)]
        public string Obs { get; set; }
        [InfonetDataExchange("PipeAssetNo", 4)]
        public string PipeAssetNo { get; set; }

        /// <summary>
        /// The column names US_Node and DS_Node carry underscores, while the property names drop
        /// them.
        /// </summary>
        [InfonetDataExchange("US_Node", 5)]
        public string UsNode { get; set; }

        [InfonetDataExchange("DS_Node", 6)]
        public string DsNode { get; set; }

        [InfonetDataExchange("Material", 7)]
        public string Material { get; set; }

        /// <summary>
        /// Diameter and line_length are nullable decimals, so fractional values are kept as they
        /// are.
        /// </summary>
        [InfonetDataExchange("Diameter", 8)]
        public decimal? Diameter { get; set; }

        [InfonetDataExchange("line_length", 9)]
        public decimal? LineLength { get; set; }
        [InfonetDataExchange("Criticality", 10)]
        public string Criticality { get; set; }
        /// <summary>
        /// The quoted slashes stay literal '/' whatever the culture's date separator is. Day and
        /// month are two digits each, day first, followed by a four-digit year.
        /// </summary>
        [InfonetDataExchange("DateStarted", 11)]
        [DisplayFormat(DataFormatString = "dd'/'MM'/'yyyy")]
        public DateTime? DateStarted { get; set; }

        [InfonetDataExchange("TimeStatus", 12)]
        public string TimeStatus { get; set; }

        [InfonetDataExchange("CompStatus", 13)]
        public string CompStatus { get; set; }

        [InfonetDataExchange("SerGrade", 14)]
        public string SerGrade { get; set; }

        [InfonetDataExchange("StrGrade", 15)]
        public string StrGrade { get; set; }

        [InfonetDataExchange("BinaryScore", 16)]
        public string BinaryScore { get; set; }
        [InfonetDataExchange("comments", 17)]
        public string Comments { get; set; }

        /// <summary>
        /// StrPeakGrade, SerPeakGrade and StrMeanGrade are decimal?, but SerMeanGrade at index 33
        /// is a string, so the Str and Ser grade fields do not share types.
        /// </summary>
        [InfonetDataExchange("StrPeakGrade", 18)]
        public decimal? StrPeakGrade { get; set; }

        [InfonetDataExchange("SerPeakGrade", 19)]
        public decimal? SerPeakGrade { get; set; }

        [InfonetDataExchange("StrMeanGrade", 20)]
        public decimal? StrMeanGrade { get; set; }

        [InfonetDataExchange("StrPeak", 21)]
        public string StrPeak { get; set; }

        [InfonetDataExchange("StrMean", 22)]
        public string StrMean { get; set; }

        [InfonetDataExchange("StrAverage", 23)]
        public string StrAverage { get; set; }

        [InfonetDataExchange("StrTotal", 24)]
        public string StrTotal { get; set; }

        /// <summary>
        /// The dotted column name is matched as written, and it is a separate column from StrGrade
        /// at index 15.
        /// </summary>
        [InfonetDataExchange("PipeHeader.StrGrade", 25)]
        public string PipeHeaderStrGrade { get; set; }

        /// <summary>
        /// StrNoDef and SerNoDef at index 34 are nullable ints.
        /// </summary>
        [InfonetDataExchange("StrNoDef", 26)]
        public int? StrNoDef { get; set; }

        [InfonetDataExchange("SerPeak", 27)]
        public string SerPeak { get; set; }

        /// <summary>
        /// SerMean and SerTotal are decimal?, whereas StrMean and StrTotal are strings.
        /// </summary>
        [InfonetDataExchange("SerMean", 28)]
        public decimal? SerMean { get; set; }

        [InfonetDataExchange("SerAverage", 29)]
        public string SerAverage { get; set; }

        [InfonetDataExchange("SerTotal", 30)]
        public decimal? SerTotal { get; set; }

        /// <summary>
        /// The dotted column PipeHeader.SerGrade is separate from SerGrade at index 14.
        /// </summary>
        [InfonetDataExchange("PipeHeader.SerGrade", 31)]
        public string PipeHeaderSerGrade { get; set; }

        [InfonetDataExchange("SerNoDef", 32)]
        public int? SerNoDef { get; set; }

        [InfonetDataExchange("SerMeanGrade", 33)]
        public string SerMeanGrade { get; set; }

        [InfonetDataExchange("YearCode", 34)]
        public string YearCode { get; set; }

        [InfonetDataExchange("PipeStatus", 35)]
        public string PipeStatus { get; set; }

        [InfonetDataExchange("VideoRecorderNo", 36)]
        public string VideoRecorderNo { get; set; }

        [InfonetDataExchange("ContractNo", 37)]
        public string ContractNo { get; set; }

        [InfonetDataExchange("Weather", 38)]
        public string Weather { get; set; }

        [InfonetDataExchange("JointSpacing", 39)]
        public decimal? JointSpacing { get; set; }

        [InfonetDataExchange("Catch", 40)]
        public string Catch { get; set; }

        /// <summary>
        /// The column Catch_2 maps to the property Catch2.
        /// </summary>
        [InfonetDataExchange("Catch_2", 41)]
        public string Catch2 { get; set; }

        [InfonetDataExchange("Use", 42)]
        public string Use { get; set; }

        [InfonetDataExchange("Shape", 43)]
        public string Shape { get; set; }

        [InfonetDataExchange("JobNumber", 44)]
        public string JobNumber { get; set; }

        [InfonetDataExchange("Setup", 45)]
        public string Setup { get; set; }

        [InfonetDataExchange("ProjectName", 46)]
        public string ProjectName { get; set; }

        [InfonetDataExchange("FurtherAction", 47)]
        public string FurtherAction { get; set; }

        [InfonetDataExchange("DownNodeType", 48)]
        public string DownNodeType { get; set; }

        [InfonetDataExchange("UpNodeType", 49)]
        public string UpNodeType { get; set; }

        [InfonetDataExchange("PreCleaned", 50)]
        public string PreCleaned { get; set; }

        [InfonetDataExchange("DownStreetNum", 51)]
        public string DownStreetNum { get; set; }

        [InfonetDataExchange("UpStreetNum", 52)]
        public string UpStreetNum { get; set; }

        [InfonetDataExchange("UpDepth", 53)]
        public decimal? UpDepth { get; set; }

        [InfonetDataExchange("UpLocation", 54)]
        public string UpLocation { get; set; }

        /// <summary>
        /// Dia_Height is its own column at index 55, separate from Diameter at index 8.
        /// </summary>
        [InfonetDataExchange("Dia_Height", 55)]
        public decimal? DiaHeight { get; set; }

        [InfonetDataExchange("SurveyedBy", 56)]
        public string SurveyedBy { get; set; }

        [InfonetDataExchange("Contractor", 57)]
        public string Contractor { get; set; }

        /// <summary>
        /// hh is the 12-hour clock and tt the AM/PM designator, so 14:05:09 is written as 02:05:09
        /// PM with the invariant culture. The date part of the value plays no role in this pattern.
        /// </summary>
        [InfonetDataExchange("TimeStarted", 58)]
        [DisplayFormat(DataFormatString = "hh:mm:ss tt")]
        public DateTime? TimeStarted { get; set; }

        [InfonetDataExchange("DownDepth", 59)]
        public decimal? DownDepth { get; set; }

        [InfonetDataExchange("Drawing", 60)]
        public string Drawing { get; set; }

        [InfonetDataExchange("LineNo", 61)]
        public string LineNo { get; set; }

        [InfonetDataExchange("DownLocation", 62)]
        public string DownLocation { get; set; }

        /// <summary>
        /// The last three column names contain spaces, and they are matched as written, spaces
        /// included.
        /// </summary>
        [InfonetDataExchange("Previously Inspected", 63)]
        public string PreviouslyInspected { get; set; }

        [InfonetDataExchange("US Surveyed Distance", 64)]
        public decimal? UsSurveyedDistance { get; set; }
        
        /// <summary>
        /// DS Surveyed Distance is the last column, index 65, and it pairs with the upstream
        /// distance at index 64.
        /// </summary>
        [InfonetDataExchange("DS Surveyed Distance", 65)]
        public decimal? DsSurveyedDistance { get; set; }
    }
}
