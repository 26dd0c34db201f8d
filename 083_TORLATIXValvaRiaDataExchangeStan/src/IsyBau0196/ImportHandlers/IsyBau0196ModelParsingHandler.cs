/*
 * Reads every configured import file and parses each into the matching part of one ISYBAU 0196
 * standard model, which is then stored back in the context. The file type comes from the first two
 * characters of the first line. A header tag (K, LK, H, LH, S) selects the builder directly.
 * Otherwise the tag of the first record is used to infer the type, with a warning that the header
 * is missing. If the tag is not recognised, the file is only logged and skipped.
 */
using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers
{
    public class IsyBau0196ModelParsingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Used as the translation scope for every message this handler produces.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.IsyBau0196.ImportHandlers.IsyBau0196ModelParsingHandler";
        private readonly PlainTextFileReader m_fileReader;
        /// <summary>
        /// Kept from the current request so that the fallback parser can log warnings.
        /// </summary>
        private DataExchangeContext m_context;

        public IsyBau0196ModelParsingHandler(DataExchangeHandler successor, PlainTextFileReader fileReader)
            : base(successor)
        {
            Ensure.Required(
                fileReader,
                Translation.Txt(CLASS_NAME, "PlainTextFileReaderCheckingFileReader", "Unable to read import file data"));

            m_fileReader = fileReader;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "ISYBAU 0196");

            var config = context.GetConfig<DataExchangeImportConfig>();
            m_context = context;
            // An existing model is reused, so parts from earlier handlers or files stay in place.
            var standardModel = context.GetStandardModel<IsyBau0196StandardModel>()
                                ?? new IsyBau0196StandardModel();

            // Files are parsed in order; a later file of the same type replaces the part set by an
            // earlier one.
            foreach (var importFileName in config.ImportFilesNames)
            {
                ParseFile(importFileName, standardModel);
            }

            context.SetStandardModel(standardModel);
        }

        private void ParseFile(string importFileName, IsyBau0196StandardModel standardModel)
        {
            var lines = m_fileReader.ReadLines(importFileName, System.Text.Encoding.Default);

            // An empty file is rejected here, before the first line is read.
            Ensure.Required(lines.Length != 0,
                Translation.Txt(CLASS_NAME, "InputFileIsEmpty", "Unable to proceed import. Given file is empty"));

            // Substring(0, 2) throws if the first line is shorter than two characters. Trimming
            // turns a tag such as "K " into "K".
            switch (lines[0].Substring(0, 2).Trim())
            {
                case "K":
                    standardModel.FileK = new IsyBauImportFileKBuilder(lines).Parse();
                    break;

                case "LK":
                    standardModel.FileLk = new IsyBauImportFileLkBuilder(lines).Parse();
                    break;

                case "H":
                    standardModel.FileH = new IsyBauImportFileHBuilder(lines).Parse();
                    break;

                case "LH":
                    standardModel.FileLh = new IsyBauImportFileLhBuilder(lines).Parse();
                    break;

                case "S":
                    standardModel.FileS = new IsyBauImportFileSBuilder(lines).Parse();
                    break;

                default: // not valid header
                    // No header tag matched, so the type is guessed from the first record instead.
                    TryParseFileByLine(importFileName, lines, standardModel);
                    break;
            }
        }

        private void TryParseFileByLine(string importFileName, string[] lines, IsyBau0196StandardModel standardModel)
        {
            string typeTag = lines[0].Substring(0, 2).Trim();

            switch (typeTag)
            {
                // Any of these three record tags means a type K file without its header.
                case "KS":
                case "KH":
                case "KT":
                    m_context.LogWarning(Translation.Txt(CLASS_NAME, "FileDoesNotHaveHeader",
                        "[Type {0}] File does not have header", "K"));
                    standardModel.FileK = new IsyBauImportFileKBuilder(lines).Parse();
                    break;

                case "AP":
                case "AL":
                    m_context.LogWarning(Translation.Txt(CLASS_NAME, "FileDoesNotHaveHeader",
                        "[Type {0}] File does not have header", "LK"));
                    standardModel.FileLk = new IsyBauImportFileLkBuilder(lines).Parse();
                    break;

                case "HI":
                    m_context.LogWarning(Translation.Txt(CLASS_NAME, "FileDoesNotHaveHeader",
                        "[Type {0}] File does not have header", "H"));
                    standardModel.FileH = new IsyBauImportFileHBuilder(lines).Parse();
                    break;

                case "LI":
                    m_context.LogWarning(Translation.Txt(CLASS_NAME, "FileDoesNotHaveHeader",
                        "[Type {0}] File does not have header", "LH"));
                    standardModel.FileLh = new IsyBauImportFileLhBuilder(lines).Parse();
                    break;

                case "SI":
                    m_context.LogWarning(Translation.Txt(CLASS_NAME, "FileDoesNotHaveHeader",
                        "[Type {0}] File does not have header", "S"));
                    standardModel.FileS = new IsyBauImportFileSBuilder(lines).Parse();
                    break;

                // An unknown tag only adds a warning; the model is left unchanged and the
                // remaining files are still parsed.
                default: // not valid header
                    m_context.LogWarning(Translation.Txt(CLASS_NAME, "FileUnrecognized",
                        "[Type {0}] Unrecognized IsyBau0196 file {1}", typeTag, importFileName));
                    break;
            }
        }
    }
}
