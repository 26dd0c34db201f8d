/*
 * Finds the files belonging to a laser-scan media attachment and reads deformation points from its
 * index file. Sibling CSV, TXT and PDF names are formed from the attachment's name under the
 * project's Video\Sec folder by swapping the extension, a movie is found by prefix search, and a
 * missing PDF is looked up through a setting in the index. IsValid accepts an entry only when its
 * CSV exists; CollectData runs that check, fills the path properties and parses the [RadiusScan]
 * section into LaserScanDeformationDataPoint items, whose Distance and Ovality convert the raw
 * texts on first read.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TVCommon
{
    class LaserScanDeformationData
    {
        private const string CLASS_NAME = nameof(TORLATIX) + "." + nameof(ValvaRia) + "." + nameof(DataExchange) + "." + nameof(Standards) + "." + nameof(TVCommon) + "." + nameof(LaserScanDeformationData);

        /// <summary>
        /// Fails with a translated reason when the entry is null or has no file name, or when the
        /// derived CSV is absent; the movie, index and PDF need not exist. For OMM_FileName
        /// "scan1.txt" the CSV checked is ProjectPath\Video\Sec\scan1.csv.
        /// </summary>
        public static bool IsValid(DataExchangeExportConfig _config, SECOBSMM laserScanMediaEntry, out string invalidReason)
        {
            invalidReason = null;

            if(string.IsNullOrEmpty(laserScanMediaEntry?.OMM_FileName))
            {
                invalidReason = Translation.Txt(CLASS_NAME, "IsValid_InvalidReason1", "Media entry is missing or file name isn't specified");
                return false;
            }

            GetFilesInvolved(GetMediaFullFileName(_config, laserScanMediaEntry), 
                out var csvFileName, 
                out var movieFileName, 
                out var movieIndexFileName, 
                out var pdfReportFileName);

            if(!File.Exists(csvFileName))
            {
                invalidReason = Translation.Txt(CLASS_NAME, "IsValid_InvalidReason2", "Laser scan deformation data file '{0}' is missing in '{1}'",
                    Path.GetFileName(csvFileName), Path.GetDirectoryName(csvFileName));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null with invalidReason set when IsValid fails, otherwise invalidReason stays
        /// null; the file names are resolved a second time here, so the folder is searched again.
        /// </summary>
        public static LaserScanDeformationData CollectData(DataExchangeExportConfig _config, SECOBSMM laserScanMediaEntry, out string invalidReason)
        {
            if(!IsValid(_config, laserScanMediaEntry, out invalidReason)) return null;

            GetFilesInvolved(GetMediaFullFileName(_config, laserScanMediaEntry),
                out var csvFileName,
                out var movieFileName, 
                out var movieIndexFileName, 
                out var pdfReportFileName);

            var data = new LaserScanDeformationData();
            // GetFilesInvolved always builds the CSV, index and PDF names; only the movie name can
            // be null, and then MovieFullFileName stays null.
            if(!string.IsNullOrEmpty(csvFileName))
                data.ExcelExportFullFileName = csvFileName;
            if(!string.IsNullOrEmpty(movieFileName))
                data.MovieFullFileName = movieFileName;
            if(!string.IsNullOrEmpty(movieIndexFileName))
                data.MovieIndexFullFileName = movieIndexFileName;
            if(!string.IsNullOrEmpty(pdfReportFileName))
                data.PdfReportFullFileName = pdfReportFileName;

            // The index path without its extension, e.g. ...\Video\Sec\scan1 for scan1.txt; its
            // existence is not checked.
            data.LaserScanDataFolder = Path.Combine(Path.GetDirectoryName(movieIndexFileName), Path.GetFileNameWithoutExtension(movieIndexFileName));
            // IsValid never required the index, so a missing one simply leaves DeformationData
            // empty.
            data.CollectDeformationData(movieIndexFileName);
            return data;
        }

        private static string GetMediaFullFileName(DataExchangeExportConfig _config, SECOBSMM laserScanMediaEntry)
        {
            // Reached only after IsValid has confirmed a non-empty OMM_FileName; as with any
            // Path.Combine call, a rooted file name replaces the parts before it.
            return Path.Combine(_config.ProjectPath, @"Video\Sec", laserScanMediaEntry?.OMM_FileName);
        }

        /// <summary>
        /// Laser scan media attachment file (may be *.csv, *.txt or other).
        /// </summary>
        private static void GetFilesInvolved(string laserScanAttachedMediaFileName, out string csvFileName, out string movieFileName, out string movieIndexFileName, out string pdfReportFileName)
        {
            var baseDirectoryPath = Path.GetDirectoryName(laserScanAttachedMediaFileName);

            var baseFileNameWithoutExtension = Path.Combine(baseDirectoryPath, Path.GetFileNameWithoutExtension(laserScanAttachedMediaFileName));

            // The extension is lower-cased for the comparison only: for "SCAN1.CSV" the attachment
            // itself is the CSV, while the index becomes SCAN1.txt and the PDF SCAN1.pdf beside
            // it.
            var extension = Path.GetExtension(laserScanAttachedMediaFileName).ToLower();
            csvFileName = extension == ".csv" ? laserScanAttachedMediaFileName : baseFileNameWithoutExtension + ".csv";
            movieIndexFileName = extension == ".txt" ? laserScanAttachedMediaFileName : baseFileNameWithoutExtension + ".txt";
            pdfReportFileName = extension == ".pdf" ? laserScanAttachedMediaFileName : baseFileNameWithoutExtension + ".pdf";

            // Find movie file..
            movieFileName = GetMovieFullFileName(baseFileNameWithoutExtension);

            // Resolve missing PDF report file..
            if(!File.Exists(pdfReportFileName) && 
               File.Exists(movieIndexFileName) && 
               TryToGetPdfReportFile(baseDirectoryPath, movieIndexFileName, out var movieIndexPdfReportFileName))
                pdfReportFileName = movieIndexPdfReportFileName;
        }

        /// <summary>
        /// Reads the index through clsConfiguration, asking for PdfReportFile under RingLaserScan
        /// and, when that is empty, under DigiSewerLaserScan. A named file that exists is returned
        /// as given; otherwise the first file with the same name anywhere below baseDirectoryPath
        /// is used, and false means neither was found.
        /// </summary>
        private static bool TryToGetPdfReportFile(string baseDirectoryPath, string videoIndexFile, out string pdfReportFile)
        {
            pdfReportFile = null;
            var config = new clsConfiguration(videoIndexFile);
            var pdfFileName = config.GetString("RingLaserScan", "PdfReportFile", string.Empty);
            if(string.IsNullOrEmpty(pdfFileName))
                pdfFileName = config.GetString("DigiSewerLaserScan", "PdfReportFile", string.Empty);

            if(!string.IsNullOrEmpty(pdfFileName))
            {
                // Check if this file exists..
                if(!File.Exists(pdfFileName))
                {
                    // Probably the PDF report file is moved to another folder, try to find it..
                    pdfFileName = Directory.EnumerateFiles(baseDirectoryPath, Path.GetFileName(pdfFileName), SearchOption.AllDirectories)
                        .FirstOrDefault();
                    if(!string.IsNullOrEmpty(pdfFileName))
                    {
                        pdfReportFile = pdfFileName;
                        return true;
                    }
                }
                else
                {
                    pdfReportFile = pdfFileName;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first file in the base name's folder whose name starts with the base name
        /// and whose extension is not .txt, .csv or .pdf, in Directory.GetFiles order, which is not
        /// guaranteed. The prefix pattern also matches longer names: for base scan1, scan10.avi
        /// qualifies. Null for a missing folder or no match.
        /// </summary>
        private static string GetMovieFullFileName(string baseFileName)
        {
            var directory = Path.GetDirectoryName(baseFileName);
            if(!Directory.Exists(directory)) return null;
            var moviesInDirectory = Directory.GetFiles(directory, Path.GetFileName(baseFileName) + "*.*");
            foreach(var movieFile in moviesInDirectory)
            {
                var extension = Path.GetExtension(movieFile).ToLower();
                switch(extension)
                {
                    case ".txt":
                    case ".csv":
                    case ".pdf": break;

                    default:
                        return movieFile;
                }
            }

            return null;
        }

        public string LaserScanDataFolder { get; private set; }

        /// <summary>
        /// Laser scan export file - CSV file in Excel format.
        /// </summary>
        public string ExcelExportFullFileName { get; private set; }

        public string MovieFullFileName { get; private set; }

        public string MovieIndexFullFileName { get; private set; }

        public string PdfReportFullFileName { get; private set; }

        /// <summary>
        /// Unlike the other path properties it is publicly settable and is never filled by
        /// CollectData.
        /// </summary>
        public string ExportPdfReportFileName { get; set; }

        /// <summary>
        /// Initialised empty, so it is never null even when no index is parsed.
        /// </summary>
        public List<LaserScanDeformationDataPoint> DeformationData { get; private set; } = new List<LaserScanDeformationDataPoint>();

        public void CollectDeformationData(string movieIndexFile)
        {
            // Returns before the Clear when the index is missing, so earlier points stay;
            // otherwise they are replaced by the points read below.
            if(string.IsNullOrEmpty(movieIndexFile) || !File.Exists(movieIndexFile)) return;
            DeformationData.Clear();

            using(var file = new StreamReader(movieIndexFile))
            {
                const string RADIUS_SCAN_SECTION = "[RadiusScan]";

                // After trimming, a line starting with [RadiusScan] switches parsing on; while on,
                // lines starting with SCAN are parsed and any other line starting with '['
                // switches it off. A [RadiusScan] header appearing later after another section
                // turns parsing on again.
                bool radiusScanSectionActive = false;
                while(!file.EndOfStream)
                {
                    var line = file.ReadLine()?.Trim();
                    if(!radiusScanSectionActive && line.StartsWith(RADIUS_SCAN_SECTION))
                        radiusScanSectionActive = true;
                    else
                    {
                        if(radiusScanSectionActive && line.StartsWith("SCAN"))
                            AnalyzeAndAddDeformationData(line);
                        else if(radiusScanSectionActive && line.StartsWith("["))
                            radiusScanSectionActive = false;
                    }
                }

                file.Close();
            }
        }

        /// <summary>
        /// Takes the text after the first double quote, or the whole line when there is none, drops
        /// trailing spaces and quotes, and reads ';'-separated key:value pairs. SCAN1="DMM:1500;
        /// OPC:2,5" yields DMM "1500" and OPC "2,5". Unrecognised keys are ignored, a repeated key
        /// keeps its last value, and an item is added for every SCAN line.
        /// </summary>
        private void AnalyzeAndAddDeformationData(string line)
        {
            line = line.Substring(line.IndexOf('"') + 1);
            line = line.TrimEnd(' ', '"');
            var values = line.Split(';');
            var item = new LaserScanDeformationDataPoint();
            foreach(var str in values)
            {
                var keyValuePair = str.Trim().Split(':');
                switch(keyValuePair[0])
                {
                    case "DMM": // distance
                        item.DMM = keyValuePair[1].Trim();
                        break;

                    case "OPC": // value
                        item.OPC = keyValuePair[1].Trim();
                        break;

                    case "MDMM":
                        item.MDMM = keyValuePair[1].Trim();
                        break;

                    case "AMM2":
                        item.AMM2 = keyValuePair[1].Trim();
                        break;
                }
            }

            DeformationData.Add(item);
        }
    }

    class LaserScanDeformationDataPoint
    {
        private double? m_distance;
        private double? m_ovality;

        /// <summary>
        /// Taken from the current culture on each use, so parsing follows the culture active at the
        /// first read of each value.
        /// </summary>
        private static string _decimalDelimiter => CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

        /// <summary>
        /// Профиль: Расстояние в м
        /// </summary>
        public double Distance
        {
            get
            {
                // Both '.' and ',' become the current decimal separator before a culture-dependent
                // parse, and the millimetre value is divided by 1000: DMM "1500" gives 1.5.
                // "1,500.5" fails to parse and gives 0. The result is cached, so later changes to
                // DMM do not change Distance.
                if(!m_distance.HasValue)
                {
                    double.TryParse(DMM.Replace(".", _decimalDelimiter).Replace(",", _decimalDelimiter), out var distance);
                    m_distance = distance / 1000;
                }

                return m_distance.Value;
            }
        }

        public double Ovality
        {
            get
            {
                // Same conversion as Distance without the division: OPC "2,5" gives 2.5, an
                // unparsable text gives 0, and the first result is cached.
                if(!m_ovality.HasValue)
                {
                    double.TryParse(OPC.Replace(".", _decimalDelimiter).Replace(",", _decimalDelimiter), out var value);
                    m_ovality = value;
                }

                return m_ovality.Value;
            }
        }

        public bool IsPeak { get; set; }

        public bool IsOutsideTolerance{ get; set; }

        public string DMM { get; set; }

        public string OPC { get; set; }

        public string MDMM { get; set; }

        public string AMM2 { get; set; }
    }
}
