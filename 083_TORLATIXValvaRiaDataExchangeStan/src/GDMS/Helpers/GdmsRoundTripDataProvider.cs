using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.Helpers
{
    internal class GdmsRoundTripDataProvider
    {
        /// <summary>
        /// Relative folder under the project root where import backups are kept.
        /// </summary>
        private const string BACKUPS_PATH = @"Module\Map";
        private const string IMPORT_INTO_NEW_BACK_UP_SEARCH_PATTERN = "Import_Into_New_*";

        private readonly IGisSourceFileReaderService _sourceFileReaderService;
        private readonly IExchangeLogger _logger;

        public GdmsRoundTripDataProvider(IGisSourceFileReaderService sourceFileReaderService, IExchangeLogger logger)
        {
            _sourceFileReaderService = sourceFileReaderService;
            _logger = logger;
        }

        public string GetInputFile(string fileName, string projectRootDirectory)
        {
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(projectRootDirectory))
            {
                return string.Empty;
            }

            try
            {
                var backupDirectory = Path.Combine(projectRootDirectory, BACKUPS_PATH);
                // Backup folders are compared by name, descending, so the latest one is chosen
                // only while names sort in time order.
                var lastImportBackUp = Directory.GetDirectories(backupDirectory, IMPORT_INTO_NEW_BACK_UP_SEARCH_PATTERN)
                    .OrderByDescending(directory => directory)
                    .FirstOrDefault();

                if (lastImportBackUp != null)
                {
                    // Returns the first file whose path contains the name, ignoring case; null
                    // when none matches.
                    return Directory.GetFiles(lastImportBackUp)
                        .FirstOrDefault(path => path.ContainsCaseLess(fileName));
                }
            }
            catch (Exception ex)
            {
                // A missing backup folder or an access error is logged and reported as empty,
                // never thrown.
                _logger.WriteErrorLine(ex.ToString());
            }

            return string.Empty;
        }

        /// <summary>
        /// If a Conduit (structure) is found whose ASSET_REF is in <paramref name="roundTrippingAssetRefs"/>
        /// it means that's a structure round trip, so the attributes from the Conduit are needed.
        /// Otherwise, if a Continuous feature is found whose ASSET_REF is in the <paramref name="roundTrippingAssetRefs"/>
        /// it means that's a pipe round trip, so the properties from the Continuous features are needed - the same goes for Point features.
        /// Basically this function filter out whatever Conduit/Continuous/Point that are not pertinent for the round tripping
        /// and those ones are added to the <see cref="GisRowModel"/> list to be consumed by the export process.   
        /// </summary>
        public List<GisRowModel> GetRoundTripData(string inputFile, HashSet<string> roundTrippingAssetRefs)
        {
            // A null asset set throws here; an empty one returns no rows.
            if (string.IsNullOrEmpty(inputFile) || !roundTrippingAssetRefs.Any())
            {
                return new List<GisRowModel>();
            }

            // Only continuous and point feature files get the round-trip activity type; conduit
            // rows keep their own.
            var setActivityType = inputFile.ContainsCaseLess(@"Continuous.shp") || inputFile.ContainsCaseLess("Point.shp");
            return _sourceFileReaderService.ReadSourceData(inputFile)?
                .Where(x => x.ContainsKey("ASSET_REF") && roundTrippingAssetRefs.Contains<object>(x["ASSET_REF"]))
                .Select(x =>
                {
                    string shapeWkt = null;
                    if (x.TryGetValue("SHAPE_WKT", out var result))
                    {
                        shapeWkt = result as string;
                    }

                    var gisRow = new GisRowModel() { ShapeWKT = shapeWkt };
                    // The shape is kept apart in ShapeWKT and not duplicated among the attributes.
                    gisRow.AddRange(x.Where(k => k.Key != "SHAPE_WKT"));

                    if (setActivityType)
                    {
                        gisRow["ACTIV_TYPE"] = "RT";
                    }

                    // In GDMS (at least in v4 specification ) are dates that are supposed to *not* have any timezone offset specified, for example:
                    //  DATE_MODIFIED = 2024-03-28T09:04:57
                    // this happens despite the type of DATE_MODIFIED is specified as "DateTime" in the file header, for example:
                    // `DATE_MODIFIED(S,DateTime)`
                    // I believe this happens in all DateTime fields...
                    // What this means is that, when we encounter such a date, the ShapeFileReader creates a DateTime value with DateTimeKind = UTC (since the DBF Format doesn't really support timezones - it supports Local Time)
                    //  this then creates issues because we the value specified in the file was not at all in  UTC!!
                    // Unfortunately there's only so much we can do, GDMS does not include timezone info for some reason, while the .dbf format doesn't have that capacity at all,
                    // so we can IMHO reasonably assume that if we find a date without any timezone offset,
                    // the creator of the GDMS file (Bentley) most probably used Local Time and not UTC.
                    // We also check the DateTimeKind of the date to make sure we don't lose any info from the file (if somehow the timezone offset is given to us - even if some documentation e.g. from GeoViewer, make it look like it's not possible...)
                    foreach (var key in x.Keys)
                    {
                        object handledValue;
                        // Runs after the copy so the adjusted date values replace those just
                        // copied.
                        if (HaddmsVxModelMappingHandler.TryHandleDateTimeValues(key, x[key], inputFilePath: null, out handledValue))
                        {
                            gisRow[key] = handledValue;
                        }
                    }

                    return gisRow;
                })
                .ToList() ?? new List<GisRowModel>(0);
        }
    }
}
