/*
 * Reads column names, row data, the coordinate system and one schema field value from GIS source
 * files, choosing a reader by file extension. DBF files are read with the DBF library, CSV files
 * with TextFieldParser, and tab, shp and json files through TatukReader. Rows come back as
 * dictionaries from column name to value. Unknown extensions give empty results or null rather
 * than an error.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TORLATIX.ValvaRia.DataExchange.Tatuk;
using Microsoft.VisualBasic.FileIO;
using TORLATIX.ValvaRia.DataExchange.Standards.BLL.DBF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.ImportHandler
{
    public class SourceFileReaderService : SourceFileService, IGisSourceFileReaderService
    {
        public List<string> ReadSourceField(string inputFile)
        {
            // The extension is lowercased before matching. A null path or an unlisted extension
            // falls through to the empty default.
            switch (Path.GetExtension(inputFile)?.ToLower())
            {
                case DBF_EXTENSION:
                    return GetAllDbfFileColumn(inputFile).ToList();
                case TAB_EXTENSION:
                    // Tab, shp, json and DBF column names are sorted alphabetically. CSV names
                    // keep their file order and are uppercased.
                    return TatukReader.ReadTabFieldInfo(inputFile).Select(x => x.FieldName).OrderBy(x => x).ToList();
                case SHP_EXTENSION:
                case JSON_EXTENSION:
                    return TatukReader.ReadFieldInfo(inputFile).Select(x => x.FieldName).OrderBy(x => x).ToList();
                case CSV_EXTENSION:
                    return GetAllCsvFileColumn(inputFile).ToList();
                default:
                    return new List<string>(0);
            }
        }

        public List<Dictionary<string, object>> ReadSourceData(string inputFile)
        {
            switch (Path.GetExtension(inputFile)?.ToLower())
            {
                case DBF_EXTENSION:
                    return GetAllDbfFileData(inputFile);
                case TAB_EXTENSION:
                    return ReadTabLayerData(inputFile);
                case SHP_EXTENSION:
                case JSON_EXTENSION:
                    return ReadLayerData(inputFile);
                case CSV_EXTENSION:
                    return GetAllCsvFileData(inputFile);
                default:
                    return new List<Dictionary<string, object>>(0);
            }
        }

        /// <summary>
        /// Both layer readers fix the direction to Downstream and discard the shape point mapping.
        /// They are virtual so subclasses can change how layers are read.
        /// </summary>
        protected virtual List<Dictionary<string, object>> ReadTabLayerData(string inputFile) => TatukReader.ReadTabLayerData(inputFile, ShapeDirection.Downstream, out var shapePointMapping);
        protected virtual List<Dictionary<string, object>> ReadLayerData(string inputFile) => TatukReader.ReadLayerData(inputFile, ShapeDirection.Downstream, out var shapePointMapping);

        public string GetCoordinateSystem(string inputFile)
        {
            var extension = Path.GetExtension(inputFile)?.ToLower();
            // Only shp and tab files carry a coordinate system here. Json, DBF and CSV inputs get
            // null.
            if (extension == SHP_EXTENSION || extension == TAB_EXTENSION)
            {
                return TatukReader.ReadCoordinateSystemFromFile(inputFile);
            }
            return null;
        }

        private List<Dictionary<string, object>> GetAllDbfFileData(string inputFile)
        {
            string path = Path.GetDirectoryName(inputFile);
            string fileName = Path.GetFileName(inputFile);

            // GetDirectoryName returns null for a root path such as "C:\", so that input gives no
            // rows instead of opening a file.
            if (path == null || fileName == null)
            {
                return new List<Dictionary<string, object>>(0);
            }

            var dbfFile = new DbfFile(Encoding.GetEncoding(1252));
            dbfFile.Open(Path.Combine(path, fileName), FileMode.Open);

            // The list is presized to the header's record count, and records are read by index
            // from 0 to RecordCount - 1.
            var result = new List<Dictionary<string, object>>(dbfFile.Header.RecordCount);
            try
            {
                for (var i = 0; i < dbfFile.Header.RecordCount; i++)
                {
                    var record = dbfFile.Read(i).GetRecordData();
                    result.Add(record);
                }
            }
            finally
            {
                dbfFile.Close();
            }
            return result;
        }

        private IEnumerable<string> GetAllDbfFileColumn(string inputFile)
        {
            string path = Path.GetDirectoryName(inputFile);
            string fileName = Path.GetFileName(inputFile);

            if (path == null || fileName == null)
            {
                return new List<string>(0);
            }

            var dbfFile = new DbfFile(Encoding.GetEncoding(1252));
            dbfFile.Open(Path.Combine(path, fileName), FileMode.Open);

            // The column names are returned sorted alphabetically.
            var result = dbfFile.Header.AllColumns().OrderBy(f => f);
            dbfFile.Close();

            return result;
        }

        private IEnumerable<string> GetAllCsvFileColumn(string inputFile)
        {
            // Fields are split on commas. The first line is taken as the header.
            using (var fileReader = new TextFieldParser(inputFile))
            {
                fileReader.TextFieldType = FieldType.Delimited;
                fileReader.SetDelimiters(",");
                if (!fileReader.EndOfData)
                {
                    // Only the header line is read, so an empty file gives an empty list.
                    return fileReader.ReadFields().Select(x => x?.ToUpper()).ToList();
                }

                return new List<string>();
            }
        }

        private List<Dictionary<string, object>> GetAllCsvFileData(string inputFile)
        {
            var result = new List<Dictionary<string, object>>();
            using (var fileReader = new TextFieldParser(inputFile))
            {
                fileReader.TextFieldType = FieldType.Delimited;
                fileReader.SetDelimiters(",");

                // The header line supplies the uppercased column names. A missing header gives no
                // names, so rows get no entries.
                var fieldNames = (fileReader.ReadFields() ?? new string[0]).Select(x => x?.ToUpper()).ToArray();

                while (!fileReader.EndOfData)
                {
                    var rowData = new Dictionary<string, object>();
                    // The row is added before it is filled, so output order matches file order.
                    result.Add(rowData);

                    var fieldValues = fileReader.ReadFields();
                    // Values are paired with names by position up to the shorter of the two. For a
                    // header A,B,C and a row 1,2 the result is {A:"1", B:"2"}. Values beyond the
                    // header are dropped, and all values stay strings.
                    for (int i = 0; i < fieldValues.Length && i < fieldNames.Length; ++i)
                    {
                        rowData[fieldNames[i]] = fieldValues[i];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only shp files are asked for this value. Any other extension returns null.
        /// </summary>
        public string GetFirstSuppSchFieldValue(string fileName)
        {
            var extension = Path.GetExtension(fileName)?.ToLower();
            if (extension != SHP_EXTENSION)
            {
                return null;
            }

            return TatukReader.GetFirstSuppSchFieldValue(fileName);
        }
    }
}
