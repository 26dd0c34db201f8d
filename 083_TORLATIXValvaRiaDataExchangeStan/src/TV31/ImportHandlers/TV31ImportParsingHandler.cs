/*
 * Reads a TV 3.1 text file line by line and fills a TVCommonStandardModel with rows for sections,
 * section measurements and nodes. A line starting with '#' selects, through a table of header
 * strings built in the constructor, which parser receives the data lines that follow. Each parser
 * splits its line on the column separator, assigns the columns by position to an entity's string
 * properties and appends the entity to a model list. A line a parser cannot map is logged and
 * dropped. HandleRequestInternal must set the config and logger before the first line and hands
 * the model to the context at the end.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.TVCommon.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TVConst = TORLATIX.ValvaRia.DataExchange.Standards.TV31.TV31Consts;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV31.ImportHandlers
{
    public class TV31ImportParsingHandler : DataExchangeHandler
    {
        /// <summary>
        /// Passed as the first argument of Translation.Txt together with a message key and fallback
        /// text; the concatenation yields
        /// TORLATIX.ValvaRia.DataExchange.Exchange.TV31.ImportHandlers.TV31ImportParsingHandler.
        /// </summary>
        private const string CLASS_NAME = nameof(TORLATIX) + "." + nameof(ValvaRia) + "." + nameof(DataExchange)
            + "." + "Exchange" + "." + nameof(TV31) + "." + nameof(ImportHandlers)
            + "." + nameof(TV31ImportParsingHandler);

        /// <summary>
        /// Created once in the constructor and not reset anywhere here, so rows from repeated
        /// HandleRequestInternal calls on the same instance accumulate in it.
        /// </summary>
        internal TVCommonStandardModel _model;
        internal readonly PlainTextFileReader _file;
        internal DataExchangeImportConfig _config;
        /// <summary>
        /// Assigned at the start of HandleRequestInternal; the parsers' catch blocks write through
        /// it, so no parser may be invoked before that call.
        /// </summary>
        internal IExchangeLogger _logger;
        /// <summary>
        /// Maps a complete header line such as "#TVDAT" to its parser; filled by
        /// RegisterDataHandlers from the constructor.
        /// </summary>
        internal Dictionary<string, Action<string>> _dataHandlers;
        /// <summary>
        /// Null until the first '#' line, so a data line that comes before any section header
        /// is skipped.
        /// </summary>
        internal Action<string> _activeHandler;

        public TV31ImportParsingHandler(DataExchangeHandler successor, PlainTextFileReader file)
            : base(successor)
        {
            Ensure.Required<FileNotFoundException>(file, Translation.Txt(CLASS_NAME, "FileNotFoundException", "File not exist or is empty"));
            _file = file;

            // Both CreateModelInstance and RegisterDataHandlers are virtual and run here, so an
            // override in a subclass executes before that subclass's own constructor body and
            // cannot rely on state set there.
            _model = CreateModelInstance();
            RegisterDataHandlers();
        }

        /// <summary>
        /// Hook for subclasses to supply another model type; the base returns a TV31StandardModel,
        /// held in _model as its TVCommonStandardModel base.
        /// </summary>
        internal virtual TVCommonStandardModel CreateModelInstance()
        {
            return new Entities.TV31StandardModel();
        }

        /// <summary>
        /// Streams the file named in the import config, dispatching each line on its first
        /// character, then stores _model on the context even when every line failed to parse.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            EnsureStandardIsValid(context, "TV_31");

            _config = context.GetConfig<DataExchangeImportConfig>();
            _logger = context.Logger;

            // Lines are decoded with Encoding.Default; the model's Encoding property plays no part
            // in reading.
            foreach (var line in _file.ReadLines(_config.ImportFileName, Encoding.Default))
            {
                // Skipping blank and whitespace-only lines first also keeps line[0] from being
                // read on an empty string.
                if (string.IsNullOrWhiteSpace(line)) continue;

                // Only a '#' in the very first column marks a header; a line with spaces before
                // '#' goes to the active parser as data.
                if (line[0] == '#')
                    SetCurrentDataType(line);
                else
                    _activeHandler?.Invoke(line);
            }

            // Stored whether or not any header was found; an empty file yields the model exactly
            // as constructed.
            context.SetStandardModel<TVCommonStandardModel>(_model);
        }

        /// <summary>
        /// The whole line is the key, compared exactly and case-sensitively: "#TVADM" selects the
        /// TVADM parser, while "#TVADM;" or "#tvadm" matches nothing and selects IgnoreRowAction,
        /// so every data line until the next recognised header is discarded.
        /// </summary>
        internal void SetCurrentDataType(string line)
        {
            if (_dataHandlers.TryGetValue(line, out var parsingMethod))
            {
                _activeHandler = parsingMethod;
            }
            else
                _activeHandler = IgnoreRowAction;
        }

        /// <summary>
        /// The keys must equal the TV31Consts header values character for character; an override
        /// that replaces this table decides which headers the constructor's instance recognises.
        /// </summary>
        internal virtual void RegisterDataHandlers()
        {
            this._dataHandlers = new Dictionary<string, Action<string>>
            {
                {"#TVADM", HandleSectionInspection },
                {"#TVDAT", HandleSectionObservation },
                {"#PROFILADM", HandleSectionMeasurementInspection },
                {"#PROFILDAT", HandleSectionMeasurementObservation },
                {"#BRADM", HandleNodeInspection },
                {"#BRDAT", HandleNodeObservation },
                {"#SLUT", IgnoreRowAction },
            };
        }

        /// <summary>
        /// Registered for #SLUT and chosen for any unknown header; putting this no-op in place,
        /// instead of keeping the previous delegate, stops data under such a header from being fed
        /// to the last section's parser.
        /// </summary>
        public void IgnoreRowAction(string line)
        {
            // ignored
        }

        /// <summary>
        /// Hook called after every TVADM column is assigned and before the row is added, with the
        /// raw split columns so a subclass can fill or adjust properties from them; an exception
        /// thrown here is caught by the caller, which logs the line and drops the row.
        /// </summary>
        internal virtual void ModifyMapping(TvAdm tvAdm, string[] values)
        {

        }

        /// <summary>
        /// A TVADM line needs at least 37 columns; values are taken strictly by position, stored
        /// untrimmed, and extra trailing columns are ignored. A 36-column line throws when Memo
        /// reads index 36, so it is logged and not added.
        /// </summary>
        internal void HandleSectionInspection(string line)
        {
            // Splits on the first character of COLUMN_SEPARATOR only; an empty field between two
            // separators becomes an empty string and keeps the later columns in place.
            string[] lineStrings = line.Split(TV31Consts.COLUMN_SEPARATOR[0]);

            try
            {
                // currCol advances once per assignment in the written order, so moving or
                // inserting a property line shifts every column after it.
                int currCol = 0;
                var tvAdm = new TvAdm
                {
                    InspectionId = lineStrings[currCol++],
                    ClientReference = lineStrings[currCol++],
                    FromNodeKey = lineStrings[currCol++],
                    ToNodeKey = lineStrings[currCol++],
                    InspectionStartNode = lineStrings[currCol++],
                    LengthToLateral = lineStrings[currCol++],
                    ClockOfLateral = lineStrings[currCol++],
                    ClientName = lineStrings[currCol++],
                    City = lineStrings[currCol++],
                    Street = lineStrings[currCol++],
                    InspectionDirection = lineStrings[currCol++],
                    InspectionStandard = lineStrings[currCol++],
                    InspectionStartDate = lineStrings[currCol++],   // ISO 원본으로 저장. ISO 표준방식으로 파싱 가능하지만 현재 데이터베이스 스키마 특성상 원본으로 가능.
                    InspectionStartTime = lineStrings[currCol++],   // ISO 원본으로 저장 
                    OperatorName = lineStrings[currCol++],
                    ContractorReference = lineStrings[currCol++],
                    VideoType = lineStrings[currCol++],
                    VideoRef = lineStrings[currCol++],
                    Clip1 = lineStrings[currCol++],
                    Clip2 = lineStrings[currCol++],
                    TimeCounter = lineStrings[currCol++],
                    Purpouse = lineStrings[currCol++],
                    Shape = lineStrings[currCol++],
                    Size1 = lineStrings[currCol++],
                    Size2 = lineStrings[currCol++],
                    Material = lineStrings[currCol++],
                    LiningType = lineStrings[currCol++],
                    LiningMaterial = lineStrings[currCol++],
                    PipeLength = lineStrings[currCol++],
                    SectionType = lineStrings[currCol++],
                    ProcesingMemo = lineStrings[currCol++],
                    Weather = lineStrings[currCol++],
                    Temperature = lineStrings[currCol++],
                    Drainage = lineStrings[currCol++],
                    Cleaned = lineStrings[currCol++],
                    RehabMethod = lineStrings[currCol++],
                    Memo = lineStrings[currCol++]
                };

                ModifyMapping(tvAdm, lineStrings);
                _model.TvAdms.Add(tvAdm);
            }
            catch { _logger.WriteTextLine("Failed parsing TVADM -" + line); }
        }

        /// <summary>
        /// A TVDAT line maps 18 positional columns, with Grade between DefectCode and
        /// ConstructionCode; unlike TVADM, no ModifyMapping hook runs before the row is added.
        /// </summary>
        internal void HandleSectionObservation(string line)
        {
            string[] lineStrings = line.Split(TV31Consts.COLUMN_SEPARATOR[0]);

            try
            {
                int currCol = 0;
                var tvDat = new TvDat
                {
                    InspectionId = lineStrings[currCol++],
                    Distance = lineStrings[currCol++],
                    TimeCounter = lineStrings[currCol++],
                    CDCode = lineStrings[currCol++],
                    DefectCode = lineStrings[currCol++],
                    Grade = lineStrings[currCol++],
                    ConstructionCode = lineStrings[currCol++],
                    Character1 = lineStrings[currCol++],
                    MeasuredValue1 = lineStrings[currCol++],
                    MeasuredValue2 = lineStrings[currCol++],
                    Unit = lineStrings[currCol++],
                    ClockPos1 = lineStrings[currCol++],
                    ClockPos2 = lineStrings[currCol++],
                    WaterLevel = lineStrings[currCol++],
                    Photo1 = lineStrings[currCol++],
                    Photo2 = lineStrings[currCol++],
                    Video = lineStrings[currCol++],
                    Memo = lineStrings[currCol++],
                };

                _model.TvDats.Add(tvDat);
            }
            catch { _logger.WriteTextLine("Failed parsing TVDAT -" + line); }
        }

        /// <summary>
        /// Counterpart of the TVADM hook for BRADM rows, called with the raw columns after all 31
        /// properties are assigned and inside the same catch.
        /// </summary>
        internal virtual void ModifyMapping(BrAdm brAdm, string[] values)
        {

        }
        /// <summary>
        /// BRADM columns 2 and 3 are ClientName then ClientReference, the reverse of TVADM and
        /// PROFILADM; a line with fewer than 31 columns is logged and dropped.
        /// </summary>
        internal void HandleNodeInspection(string line)
        {
            string[] lineStrings = line.Split(TV31Consts.COLUMN_SEPARATOR[0]);

            try
            {
                int currCol = 0;
                var brAdm = new BrAdm
                {
                    InspectionId = lineStrings[currCol++],
                    ClientName = lineStrings[currCol++],
                    ClientReference = lineStrings[currCol++],
                    City = lineStrings[currCol++],
                    Street = lineStrings[currCol++],
                    Situation = lineStrings[currCol++],

                    NodeType = lineStrings[currCol++],
                    NodeId = lineStrings[currCol++],
                    CoordX = lineStrings[currCol++],
                    CoordY = lineStrings[currCol++],
                    CoordZ = lineStrings[currCol++],
                    CoordZGround = lineStrings[currCol++],
                    InspectionStandard = lineStrings[currCol++],
                    InspectionStartDate = lineStrings[currCol++],   // ISO 원본으로 저장. ISO 표준방식으로 파싱 가능하지만 현재 데이터베이스 스키마 특성상 원본으로 가능.
                    InspectionStartTime = lineStrings[currCol++],   // ISO 원본으로 저장 
                    OperatorName = lineStrings[currCol++],

                    ContractorReference = lineStrings[currCol++],
                    VideoType = lineStrings[currCol++],
                    VideoRef = lineStrings[currCol++],
                    VerticaLReferencePoint = lineStrings[currCol++],
                    CircularReferencePoint = lineStrings[currCol++],
                    MethodOfInspection = lineStrings[currCol++],
                    Purpose = lineStrings[currCol++],
                    Version = lineStrings[currCol++],
                    Drainage = lineStrings[currCol++],
                    Weather = lineStrings[currCol++],
                    Temperature = lineStrings[currCol++],
                    Gas = lineStrings[currCol++],
                    Cleaned = lineStrings[currCol++],
                    Comment = lineStrings[currCol++],
                    AbortReason = lineStrings[currCol++],
                };

                ModifyMapping(brAdm, lineStrings);
                _model.BrAdms.Add(brAdm);
            }
            catch { _logger.WriteTextLine("Failed parsing BRADM -" + line); }
        }

        /// <summary>
        /// A BRDAT line needs 17 columns; Depth takes the second column where TVDAT has Distance,
        /// and ConstructionCode comes before Grade.
        /// </summary>
        internal void HandleNodeObservation(string line)
        {
            string[] lineStrings = line.Split(TV31Consts.COLUMN_SEPARATOR[0]);

            try
            {
                int currCol = 0;
                var brDat = new BrDat
                {
                    InspectionId = lineStrings[currCol++],
                    Depth = lineStrings[currCol++],
                    ClockPos1 = lineStrings[currCol++],
                    ClockPos2 = lineStrings[currCol++],
                    DefectCode = lineStrings[currCol++],
                    ConstructionCode = lineStrings[currCol++],
                    Grade = lineStrings[currCol++],
                    Character1 = lineStrings[currCol++],
                    Character2 = lineStrings[currCol++],
                    Metric1 = lineStrings[currCol++],
                    Metric2 = lineStrings[currCol++],
                    Unit = lineStrings[currCol++],
                    TimeCounter = lineStrings[currCol++],
                    Picture1 = lineStrings[currCol++],
                    Picture2 = lineStrings[currCol++],
                    Video = lineStrings[currCol++],
                    Memo = lineStrings[currCol++],
                };

                _model.BrDats.Add(brDat);
            }
            catch { _logger.WriteTextLine("Failed parsing BRDAT -" + line); }
        }

        /// <summary>
        /// A PROFILADM line needs 30 columns, with start date and time in columns 6 and 7 rather
        /// than 13 and 14 as in TVADM; no mapping hook is called.
        /// </summary>
        internal void HandleSectionMeasurementInspection(string line)
        {
            string[] lineStrings = line.Split(TV31Consts.COLUMN_SEPARATOR[0]);

            try
            {
                int currCol = 0;
                var tvAdm = new ProfilAdm
                {
                    InspectionId = lineStrings[currCol++],
                    ClientReference = lineStrings[currCol++],
                    FromNodeKey = lineStrings[currCol++],
                    ToNodeKey = lineStrings[currCol++],
                    InspectionStartNode = lineStrings[currCol++],
                    InspectionStartDate = lineStrings[currCol++],   // ISO 원본으로 저장.
                    InspectionStartTime = lineStrings[currCol++],   // ISO 원본으로 저장 
                    OperatorName = lineStrings[currCol++],
                    ClientName = lineStrings[currCol++],
                    City = lineStrings[currCol++],
                    Street = lineStrings[currCol++],
                    InspectionMethod = lineStrings[currCol++],
                    CustomersFromNodeDepth = lineStrings[currCol++],
                    CustomersToNodeDepth = lineStrings[currCol++],
                    LevelFromClient = lineStrings[currCol++],
                    QualiyOfClientLevel = lineStrings[currCol++],
                    StartNodeInvert = lineStrings[currCol++],
                    EndNodeInvert = lineStrings[currCol++],
                    LevelWhenMeasuring = lineStrings[currCol++],
                    QualiyOfMeasurmentLevel = lineStrings[currCol++],
                    DeviationLevelDifference = lineStrings[currCol++],
                    QualityClass = lineStrings[currCol++],
                    Adaptation = lineStrings[currCol++],
                    Steep = lineStrings[currCol++],
                    ReferenceNumber = lineStrings[currCol++],
                    Drainage = lineStrings[currCol++],
                    Cleaned = lineStrings[currCol++],
                    RehabMethod = lineStrings[currCol++],
                    PipeLength = lineStrings[currCol++],
                    Memo = lineStrings[currCol++]
                };

                _model.ProfilAdms.Add(tvAdm);
            }
            catch { _logger.WriteTextLine("Failed parsing PROFILADM -" + line); }

        }

        /// <summary>
        /// Virtual, and the delegate registered in the table dispatches to an override, so a
        /// subclass can change PROFILDAT parsing without touching RegisterDataHandlers; the base
        /// version needs 5 columns.
        /// </summary>
        internal virtual void HandleSectionMeasurementObservation(string line)
        {
            string[] lineStrings = line.Split(TV31Consts.COLUMN_SEPARATOR[0]);

            try
            {
                int currCol = 0;
                var tvDat = new ProfilDat
                {
                    InspectionId = lineStrings[currCol++],
                    Distance = lineStrings[currCol++],
                    ChangeInMM = lineStrings[currCol++],
                    WaterLevelAtMeasurement = lineStrings[currCol++],
                    Comment = lineStrings[currCol++],
                };

                _model.ProfilDats.Add(tvDat);
            }
            catch { _logger.WriteTextLine("Failed parsing PROFILDAT -" + line); }
        }
    }
}
