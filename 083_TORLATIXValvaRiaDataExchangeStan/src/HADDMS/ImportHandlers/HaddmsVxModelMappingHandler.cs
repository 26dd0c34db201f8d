/*
 * Adapts the shape-file import mapping to HADDMS files by overriding steps of the base mapping
 * handler. Point rows for some node types are sent to a second node with a suffixed key. Survey
 * dates and times given as text are parsed, and a date that does not read is logged and left
 * empty. Observation start coordinates become a point shape, and sections are typed from the node
 * passed as dsNode. When the base lookup finds no node or section for a mapping file, imported
 * files are matched by top folder or by the number in parentheses in their names.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers
{
    public class HaddmsVxModelMappingHandler : FromShapeFilesVxModelMappingHandler
    {
        /// <summary>
        /// Node types whose point.xml rows are sent to a second node, keyed by the row's OBJ_Key
        /// plus "_RN".
        /// </summary>
        protected static readonly string[] _secondRegionNodeSufix = new string[] { "DP", "RP", "SP", "IB", "PC", "WL", "RB", "RV", "PU" };
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers.HaddmsVxModelMappingHandler";

        public HaddmsVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        {
            _allowDuplicatesForDifferentJobs = true;
        }

        public HaddmsVxModelMappingHandler(DataExchangeHandler successor, ILincenseProvider lincenseProvider) : base(successor, lincenseProvider)
        {
            _allowDuplicatesForDifferentJobs = true;
        }

        protected override NODE FindNode(Dictionary<string, object> currentRow, IGrouping<string, MappedField> item, MappingRelationsModel rowImportModel, out bool isDataValid)
        {
            var node = base.FindNode(currentRow, item, rowImportModel, out isDataValid);
            // Only rows of a mapping file ending in point.xml are changed; other rows, or rows
            // with no node found, keep the base result.
            if (node == null || rowImportModel == null || !rowImportModel.Mapping.MappingFile.EndsWith("point.xml", StringComparison.InvariantCultureIgnoreCase))
                return node;
            var key = item.FirstOrDefault(f => f.VxColumnName == "OBJ_Key");
            if (key != null)
            {
                var keyWert = key.GetMapColumnValueFromRow(currentRow);
                // A mapped but empty OBJ_Key gives no node for the row.
                if (string.IsNullOrEmpty(keyWert))
                    return null;
                if (!_secondRegionNodeSufix.Contains(node.OBJ_NodeType))
                    return node;
                // Example: key MH01 on a node of type DP becomes MH01_RN. This key is written back
                // into the row, so code that reads the column later gets it, and the node is
                // looked up again by it.
                keyWert += "_RN";
                currentRow[key.MapColumnName] = keyWert;
                node = GetNodeByKey(keyWert);
                isDataValid = !string.IsNullOrEmpty(keyWert);
            }
            return node;
        }

        protected override object HandleMappingValue(MappedField mappingField, object value, Dictionary<string, object> currentRow)
        {
            // Only strings reach TryHandleDateTimeValues here, so its DateTime branch is not used
            // on this path. A TIME that does not read comes back null and is stored empty without
            // a warning.
            if (value is string strDate && TryHandleDateTimeValues(mappingField.MapColumnName, strDate, null, out var handledValue))
            {
                // A date in none of the formats is left empty, with a warning.
                if (handledValue is string)
                {
                    _context.LogWarning(Translation.Msg(CLASS_NAME, "InvalidDateFormat", "{0}Filed '{1}' contains invalid data string '{2}'",
                        RowKeyNameAndValue(currentRow), mappingField.MapColumnName, strDate));
                    return null;
                }
                return handledValue;
            }

            return base.HandleMappingValue(mappingField, value, currentRow);
        }

        /// <summary>
        /// The survey time (TIME, HH:mm) and dates (DATE_OF_SU, DATE_MAINT) of the files' text, and a
        /// date the .dbf reader gives as UTC, which is the local time the file holds (the format keeps
        /// no time zone). True where the value is one of these; handledValue is then the time or date,
        /// null for a time that does not read or a blank date or one before 1900, and the text itself
        /// for a date in none of the formats.
        /// </summary>
        public static bool TryHandleDateTimeValues(string key, object value, string inputFilePath, out object handledValue)
        {
            // Starts as the input, so a date that matches none of the formats below comes back as
            // its own text.
            handledValue = value;
            if (value is DateTime date)
            {
                // Only a UTC value is relabelled as local, keeping its clock time rather than
                // converting it: 10:30 UTC becomes 10:30 local.
                if (date.Kind != DateTimeKind.Utc)
                    return false;
                handledValue = DateTime.SpecifyKind(date, DateTimeKind.Local);
                return true;
            }

            if (!(value is string text))
                return false;

            if (key == "TIME")
            {
                handledValue = DateTime.TryParseExact(text, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out var timeValue) ? (object)timeValue : null;
                return true;
            }

            if (key != "DATE_OF_SU" && key != "DATE_MAINT")
                return false;

            if (string.IsNullOrWhiteSpace(text))
            {
                handledValue = null;
                return true;
            }

            // The formats are tried in turn, so 03/04/2020 reads as 3 April 2020, as do 2020-04-03
            // and 20200403.
            if (DateTime.TryParseExact(text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dateTimeValue)
                || DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTimeValue)
                || DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTimeValue))
            {
                // A date before 1 January 1900 counts as blank and becomes null.
                handledValue = dateTimeValue < new DateTime(1900, 1, 1) ? null : (object)dateTimeValue;
            }
            return true;
        }

        /// <summary>
        /// Builds a prefix, with a trailing space, for the warning text. ASSET_REF is preferred
        /// over PIPE_REFER, and a row with neither gives an empty string.
        /// </summary>
        private string RowKeyNameAndValue(Dictionary<string, object> currentRow)
        {
            if (currentRow.TryGetValue("ASSET_REF", out object row))
            {
                return $"ASSET_REF = '{row}' ";
            }
            if (currentRow.TryGetValue("PIPE_REFER", out object row2))
            {
                return $"PIPE_REFER = '{row2}' ";
            }
            return string.Empty;
        }

        protected override void SetSectionType(SECTION section, NODE dsNode)
        {
            // Only node types CN and BR make the section LAT; any other, including a null type,
            // gets the base type.
            if (dsNode.OBJ_NodeType != null && (dsNode.OBJ_NodeType == "CN" || dsNode.OBJ_NodeType == "BR"))
            {
                section.OBJ_Type = "LAT";
            }
            else
            {
                base.SetSectionType(section, dsNode);
            }
        }


        protected override void UpdateObservationCoordinates(SECOBS startObservation, Dictionary<string, object> currentRow)
        {
            // Both keys must be in the row or the indexer throws. A value that is not a string
            // becomes null, fails the parse and leaves the shape unchanged.
            var startEastValue = currentRow["START_EAST"] as string;
            var startNorValue = currentRow["START_NOR"] as string;
            if (double.TryParse(startEastValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double startEast) && double.TryParse(startNorValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double startNor))
            {
                // The parse only checks the text; the WKT uses the original strings with Z and M
                // set to 0, e.g. 512000.5 and 178000.25 give POINT ZM (512000.5 178000.25 0 0).
                startObservation.OBS_Shape_WKT = $"POINT ZM ({startEastValue} {startNorValue} 0 0)";
            }
        }

        /// <summary>
        /// This fallback runs only when the base lookup finds nothing. It takes the first imported
        /// node whose file shares the mapping file's top folder, or, with no folder, the first
        /// whose parenthesised number matches.
        /// </summary>
        protected override NODE GetNodeForCurrnetMapping(List<FromShapeFilesVxModelMappingHandler.ImportedAsset> nodes, Guid currentMappingJobId, string currentMappingFileName)
        {
            var node = base.GetNodeForCurrnetMapping(nodes, currentMappingJobId, currentMappingFileName);
            if (node != null)
                return node;
            // pos > 0 needs a folder name before the first backslash: Job1\pipes.dbf gives prefix
            // Job1, while a name starting with a backslash goes to the number match.
            var pos = currentMappingFileName.IndexOf('\\');
            if (pos > 0)
            {
                var directoryPrefix = currentMappingFileName.Substring(0, pos);
                return nodes.FirstOrDefault(x => x.ImportFileName.StartsWith(directoryPrefix + "\\"))?.Asset as NODE;
            }
            var fileNumber = GetFileNumber(currentMappingFileName);
            return nodes.FirstOrDefault(x => GetFileNumber(x.ImportFileName) == fileNumber)?.Asset as NODE;
        }

        protected override SECTION GetSectionForCurrnetMapping(List<FromShapeFilesVxModelMappingHandler.ImportedAsset> sections, Guid currentMappingJobId, string currentMappingFileName)
        {
            var section = base.GetSectionForCurrnetMapping(sections, currentMappingJobId, currentMappingFileName);
            if (section != null)
                return section;
            var pos = currentMappingFileName.IndexOf('\\');
            if (pos > 0)
            {
                var directoryPrefix = currentMappingFileName.Substring(0, pos);
                return sections.FirstOrDefault(x => x.ImportFileName.StartsWith(directoryPrefix + "\\"))?.Asset as SECTION;
            }
            var fileNumber = GetFileNumber(currentMappingFileName);
            return sections.FirstOrDefault(x => GetFileNumber(x.ImportFileName) == fileNumber)?.Asset as SECTION;
        }

        private int GetFileNumber(string importFileName)
        {
            // Example: pipes (3).dbf gives 3. A name with no parentheses, or non-numeric text
            // between them such as (a), gives 1, so unnumbered files all share number 1.
            var fileNumber = 1;
            var start = importFileName.LastIndexOf('(');
            var end = importFileName.LastIndexOf(')');
            if (end > start)
            {
                var fileNumberString = importFileName.Substring(start + 1, end - start - 1);
                if (!int.TryParse(fileNumberString, out fileNumber))
                    return 1;
            }
            return fileNumber;
        }

    }
}
