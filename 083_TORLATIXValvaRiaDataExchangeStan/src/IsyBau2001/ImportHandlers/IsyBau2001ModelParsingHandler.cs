/*
 * Parses every import file named in the configuration into one IsyBau2001StandardModel, then puts
 * that model back on the context for later handlers. The model already on the context is reused
 * when there is one, so parts filled earlier are kept unless a later file of the same type
 * replaces them. The first two characters of a file's first line, trimmed, choose the builder.
 * Files with no recognized header go to TryParseFileByLine, which guesses the type from the record
 * code. m_context is set before any file is processed because that fallback logs through it.
 */
using System;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2001.ImportHandlers
{
    public class IsyBau2001ModelParsingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Scope key passed with each message id to Translation.Txt, so every text this handler
        /// raises is looked up under it.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.IsyBau2001.ImportHandlers.IsyBau2001ModelParsingHandler";

        private readonly PlainTextFileReader m_fileReader;
        /// <summary>
        /// Replaced on every request and kept after it ends; only TryParseFileByLine reads it, to
        /// log warnings.
        /// </summary>
        private DataExchangeContext m_context;

        public IsyBau2001ModelParsingHandler(DataExchangeHandler successor, PlainTextFileReader fileReader)
            : base(successor)
        {
            // A null reader is rejected here, so ProcessImportFile can call ReadLines without a
            // check.
            Ensure.Required(
                fileReader, TORLATIX.Core.Translation.Txt(
                    CLASS_NAME, "PlainTextFileReaderCheckingFileReader", "Unable to read import file data"));
            m_fileReader = fileReader;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            // The standard check runs before any file is read or any model state is touched.
            base.EnsureStandardIsValid(context, "ISYBAU 0601");
            var config = context.GetConfig<DataExchangeImportConfig>();
            m_context = context;
            var standardModel = context.GetStandardModel<IsyBau2001StandardModel>() ?? new IsyBau2001StandardModel();
            foreach (var importFile in config.ImportFilesNames)
            {
                this.ProcessImportFile(importFile, standardModel);
            }

            context.SetStandardModel(standardModel);
        }

        private void ProcessImportFile(string importFileName, IsyBau2001StandardModel standardModel)
        {
            // The whole file is decoded with Encoding.Default; the "<?" branch below re-encodes
            // these already decoded lines.
            var fileLines = m_fileReader.ReadLines(importFileName, Encoding.Default);
            // An empty file fails this check before the first line is indexed.
            Ensure.Required(
                fileLines.Length > 0,
                TORLATIX.Core.Translation.Txt(
                    CLASS_NAME, "InputFileIsEmpty", "Unable to proceed import. Given file is empty"));

            //do not pad right, for variants K01,K02,K03,K1,K2,K3, and the other variants
            var standardHeaderTypeIdentifier = fileLines[0].Substring(0, 2).Trim();
            // The first line must have at least two characters, or Substring throws. A line
            // starting "H " trims to "H", while one starting "LH" stays "LH". An unmatched prefix
            // such as "KS" falls through to TryParseFileByLine.
            switch (standardHeaderTypeIdentifier)
            {
                case "K":
                    var fileKBuilder = new IsyBauImportFileKBuilder(fileLines);
                    standardModel.FileK = fileKBuilder.Parse();
                    break;
                case "LK":
                    var fileLkBuilder = new IsyBauImportFileLkBuilder(fileLines);
                    standardModel.FileLk = fileLkBuilder.Parse();
                    break;
                case "H":
                    var fileHBuilder = new IsyBauImportFileHBuilder(fileLines);
                    standardModel.FileH = fileHBuilder.Parse();
                    break;
                case "LH":
                    var fileLhBuilder = new IsyBauImportFileLhBuilder(fileLines);
                    standardModel.FileLh = fileLhBuilder.Parse();
                    break;
                case "S":
                    var fileSBuilder = new IsyBauImportFileSBuilder(fileLines);
                    standardModel.FileS = fileSBuilder.Parse();
                    break;
                // A first line starting with "<?" marks XML content. The lines are joined with no
                // separator, which drops the line breaks, and the text is converted to ISO-8859-1
                // bytes for the XML builder.
                case "<?":
                    //ZF file, needs to be read as Latin-1 or ISO-8859-1 encoding
                    var byteContent = Encoding.GetEncoding("ISO-8859-1").GetBytes(string.Join("", fileLines));
                    var fileZfBuilder = new IsyBauImportFileZFBuilder(byteContent);
                    standardModel.FileZf = fileZfBuilder.Parse();
                    break;
                default:
                    this.TryParseFileByLine(importFileName, fileLines, standardModel);
                    break;
            }
        }

        /// <summary>
        /// Used for files with no header line. Each known record code logs a warning that names the
        /// file type it is taken for, and then the whole line array is parsed as that type. An
        /// unknown code only logs the code and the file name, and the model is left unchanged.
        /// </summary>
        private void TryParseFileByLine(string importFileName, string[] lines, IsyBau2001StandardModel standardModel)
        {
            var standardHostType = lines[0].Substring(0, 2).Trim();
            switch (standardHostType)
            {
                case "KS":
                case "KH":
                case "KT":
                    m_context.LogWarning(TORLATIX.Core.Translation.Txt(CLASS_NAME, "FileDoesNotHaveHeader", "[Type {0}] File does not have header", "K"));

                    standardModel.FileK = new IsyBauImportFileKBuilder(lines).Parse();
                    return;
                case "AP":
                case "AL":
                    m_context.LogWarning(TORLATIX.Core.Translation.Txt(CLASS_NAME, "FileDoesNotHaveHeader", "[Type {0}] File does not have header", "LK"));

                    standardModel.FileLk = new IsyBauImportFileLkBuilder(lines).Parse();
                    return;
                case "HI":
                    m_context.LogWarning(TORLATIX.Core.Translation.Txt(CLASS_NAME, "FileDoesNotHaveHeader", "[Type {0}] File does not have header", "H"));

                    standardModel.FileH = new IsyBauImportFileHBuilder(lines).Parse();
                    return;
                case "LI":
                    m_context.LogWarning(TORLATIX.Core.Translation.Txt(CLASS_NAME, "FileDoesNotHaveHeader", "[Type {0}] File does not have header", "LH"));

                    standardModel.FileLh = new IsyBauImportFileLhBuilder(lines).Parse();
                    return;
                case "SI":
                    m_context.LogWarning(TORLATIX.Core.Translation.Txt(CLASS_NAME, "FileDoesNotHaveHeader", "[Type {0}] File does not have header", "S"));

                    standardModel.FileS = new IsyBauImportFileSBuilder(lines).Parse();
                    return;
                default:
                    m_context.LogWarning(TORLATIX.Core.Translation.Txt(CLASS_NAME, "FileUnrecognized", "[Type {0}] Unrecognized IsyBau2001 file {1}", standardHostType, importFileName));
                    return;
            }
        }
    }
}
