/*
 * Reads the two provided Infonet CSV files, decides which one holds sections and which holds
 * observations, and parses both into an InfonetStandardModel that it stores on the context for
 * later handlers. Initialize must run before FindFileContent because it fills the raw line arrays.
 * Only the first file's header decides the split, and the second file is taken to be the other
 * type. An empty file is logged and stops the import with an exception.
 */
using System.IO;
using System.Linq;

using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Entities;
using TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.ImportHandlers
{
    internal class InfonetModelParsingHandler : DataExchangeHandler
    {
        private enum FileType
        {
            Section,
            Observation,
        }

        #region Constants

        private const string ERROR_MESSAGE = "No data to process - no data returned from the file: '{0}'.";

        #endregion

        #region Private Fields

        private DataExchangeContext m_context;

        /// <summary>
        /// All lines of ProvidedFiles[0], header included; filled by Initialize.
        /// </summary>
        private string[] RawImportFile1 { get; set; }

        /// <summary>
        /// All lines of ProvidedFiles[1], header included; filled by Initialize.
        /// </summary>
        private string[] RawImportFile2 { get; set; }

        #endregion

        #region Constructors and Destructors

        public InfonetModelParsingHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        #endregion

        #region Methods

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            m_context = context;

            this.EnsureStandardIsValid(context, "INFONET");

            this.Initialize();

            // FindFileContent is called once per type and recomputes the header check each time.
            // The two calls return different arrays.
            var model = new InfonetStandardModel
                            {
                                Sections = CvsReaderHelper
                                    .CreateModelFromCvs<SectionInfonet>(this.FindFileContent(FileType.Section))
                                    .ToList(),
                                Observations = CvsReaderHelper
                                    .CreateModelFromCvs<ObservationInfonet>(this.FindFileContent(FileType.Observation))
                                    .ToList()
                            };
                
            context.SetStandardModel(model);
        }

        /// <summary>
        /// Identifies if the B and E records are in the same file or not.
        /// True for records in the same file E record is after B record.
        /// False for records in different file E is the User file and B is the Condition file.
        /// </summary>
        private string[] FindFileContent(FileType contentType)
        {
            // The header is split on every comma, and fields are not trimmed until the checks that
            // follow.
            string[] CommonEObservationHeader = RawImportFile1[0].Split(',');
            // For example, a 25-field header that starts with "ObsID" and ends with
            // "VideoFileName" gives true, so file 1 is observations and file 2 is sections. The
            // same names with 24 fields give false, which swaps the roles.
            var IsCommonEObservationFile = CommonEObservationHeader.First().Trim().Equals("ObsID")
                                           && CommonEObservationHeader.Last().Trim().Equals("VideoFileName")
                                           && CommonEObservationHeader.Length == 25;

            if (contentType == FileType.Observation)
            {
                if (IsCommonEObservationFile)
                {
                    return RawImportFile1;
                }
                else
                {
                    return RawImportFile2;
                }

            }

            // Section content is the opposite of the observation choice above.
            if (!IsCommonEObservationFile)
            {
                return RawImportFile1;
            }
            else
            {
                return RawImportFile2;
            }
        }

        private void Initialize()
        {
            var config = m_context.GetConfig<DataExchangeImportConfigInfonet>();
            // ProvidedFiles needs at least two entries; otherwise indexing throws before any check
            // runs.
            this.RawImportFile1 = File.ReadAllLines(config.ProvidedFiles[0]);
            this.RawImportFile2 = File.ReadAllLines(config.ProvidedFiles[1]);

            // does the file have a count of greater than 1? The header is greater than 0.
            if (this.RawImportFile1.Length == 0) this.LogDataError(config.ProvidedFiles[0]);
            if (this.RawImportFile2.Length == 0) this.LogDataError(config.ProvidedFiles[1]);
        }

        private void LogDataError(string file)
        {
            this.m_context.LogError(string.Format(ERROR_MESSAGE, file));
            // After logging, it throws InvalidOperationException, so no model is set and the chain
            // does not continue.
            throw new System.InvalidOperationException(string.Format(ERROR_MESSAGE, file));
        }

        #endregion
    }
}
