/*
 * Import step that checks the standard is WELLATOR, reads the whole input file with encoding 852,
 * and turns every line into one SectionTvWellator in a new WellatorStandardModel. That model is
 * then stored on the context. Lines are parsed in order, and the first bad line, whether its
 * length or its record type is wrong, throws and ends the import with no partial model stored. The
 * context is kept in a field so the parsing helpers can log errors. It is set before reading
 * because ReadInput logs through it.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.Entities;
using System;
using System.Data.Odbc;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.WELLATOR.ImportHandlers
{
    /// <summary>
    /// Import step that parses a fixed-width WELLATOR file into a standard model, one section per line.
    /// </summary>
    internal class WellatorModelParsingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Injected reader; the constructor rejects null, so ReadInput can call it without a check.
        /// </summary>
        private readonly PlainTextFileReader m_fileReader;

        /// <summary>
        /// Set at the start of each HandleRequestInternal call and used for logging by ReadInput
        /// and ParseSectionLine.
        /// </summary>
        private TORLATIX.ValvaRia.DataExchange.Base.Infrastructure.DataExchangeContext m_context;

        public WellatorModelParsingHandler(DataExchangeHandler successor, PlainTextFileReader fileReader)
            : base(successor)
        {
            if (fileReader == null)
            {
                throw new ArgumentNullException(nameof(fileReader));
            }

            m_fileReader = fileReader;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;
            EnsureStandardIsValid(context, new[] { "WELLATOR" });

            var fileLines = ReadInput(context);
            var standardModel = ParseInputIntoStandardModel(fileLines);

            context.SetStandardModel(standardModel);
        }

        private WellatorStandardModel ParseInputIntoStandardModel(string[] lines)
        {
            WellatorStandardModel wellatorStandardModel = new WellatorStandardModel();
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                SectionTvWellator parsedSection = ParseSectionLine(line, i);

                wellatorStandardModel.ImportSections.Add(parsedSection);
            }

            return wellatorStandardModel;
        }

        /// <summary>
        /// An empty file is logged and rejected with an InvalidOperationException, so parsing
        /// always receives at least one line.
        /// </summary>
        private string[] ReadInput(DataExchangeContext context)
        {
            var config = context.GetConfig<DataExchangeImportConfig>();

            string[] lines = m_fileReader.ReadLines(config.ImportFileName, Encoding.GetEncoding(852));

            if (lines.Length == 0)
            {
                m_context.LogError($"No data to process - no data returned from the file: '{config.ImportFileName}'.");
                throw new InvalidOperationException($"No data to process - no data returned from the file: '{config.ImportFileName}'.");
            }

            return lines;
        }

        private SectionTvWellator ParseSectionLine(string line, int lineNumber)
        {
            if (line.Length != 173)
            {
                m_context.LogError($"Incorrect section line length. Should be '{173}', but is '{line.Length}'. Line: {lineNumber + 1}.");
                throw new InvalidOperationException($"Incorrect section line length. Should be '{173}', but is '{line.Length}'. Line: {lineNumber + 1}.");
            }

            var recordType = ParseString(line, 0, 1, lineNumber);

            // The first character is the record type and must equal SectionVariant.D; this case
            // throws without logging.
            if (recordType != (SectionVariant.D.ToString()))
            {
                throw new InvalidOperationException($"Incorrect section record type. Should be '{SectionVariant.D.ToString()}', but is '{recordType}'. Line: {lineNumber + 1}.");
            }

            // Offsets are 0-based, and each field ends where the next begins: SectionName covers
            // 1–16, StreetName 17–46 and StreetKey 47–51. Characters 75–78 and 123–128 are
            // skipped, and their properties are set to null. Version at 171 with length 2 ends
            // exactly at 173.
            SectionTvWellator section = new SectionTvWellator(SectionVariant.D.ToString())
            {
                SectionName = ParseString(line, 1, 16, lineNumber),
                StreetName = ParseString(line, 17, 30, lineNumber),
                StreetKey = ParseDecimal(line, 47, 5, lineNumber),
                CommunityKey = ParseDecimal(line, 52, 2, lineNumber),
                DistrictKey = ParseDecimal(line, 54, 2, lineNumber),
                Owner = ParseDecimal(line, 56, 2, lineNumber),
                Purpose = ParseString(line, 58, 16, lineNumber),
                ProtectionArea = ParseDecimal(line, 74, 1, lineNumber),
                Empty1 = null,
                UpstreamPointX = ParseLong(line, 79, 11, lineNumber),
                UpstreamPointY = ParseLong(line, 90, 11, lineNumber),
                DownstreamPointX = ParseLong(line, 101, 11, lineNumber),
                DownstreamPointY = ParseLong(line, 112, 11, lineNumber),
                Empty2 = null,
                Number = ParseLong(line, 129, 11, lineNumber),
                AssetNumber = ParseString(line, 140, 11, lineNumber),
                Demand = ParseString(line, 151, 20, lineNumber),
                Version = ParseString(line, 171, 2, lineNumber)
            };

            return section;
        }

        /// <summary>
        /// Fields are trimmed, so a field of only spaces becomes an empty string.
        /// </summary>
        private string ParseString(string line, int start, int length, int lineNumber)
        {
            return line.Substring(start, length).Trim();
        }

        /// <summary>
        /// Parsing uses decimal.TryParse with the current culture after trimming; a blank or
        /// non-numeric field such as "  " or "AB" gives null instead of an error.
        /// </summary>
        private decimal? ParseDecimal(string line, int start, int length, int lineNumber)
        {
            if (decimal.TryParse(line.Substring(start, length).Trim(), out decimal value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Works like ParseDecimal for whole numbers; coordinates and Number are read this way, and
        /// a value too large for long also gives null.
        /// </summary>
        private long? ParseLong(string line, int start, int length, int lineNumber)
        {
            if (long.TryParse(line.Substring(start, length).Trim(), out long value))
            {
                return value;
            }

            return null;
        }
    }
}
