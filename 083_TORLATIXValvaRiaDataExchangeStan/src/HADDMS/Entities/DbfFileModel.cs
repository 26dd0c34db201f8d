/*
 * Loads a DBF table into memory and describes how its rows link to other shape file types.
 * GetDbfFileModel takes the shape file type from the file name; only if that name parses does the
 * private constructor read all records and column headers into Rows and Columns. A static table
 * maps the Point, Continuous and Region types to relation descriptors. Each descriptor names a
 * column in this file, the matching column in another file type, and an optional row filter.
 * RelationsModels looks that table up by the instance's Type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TORLATIX.ValvaRia.DataExchange.Standards.BLL.DBF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities
{
    public class DbfFileModel
    {
        /// <summary>
        /// Each descriptor pairs a column here (ForeignColumn) with a column in files of the given
        /// type (RelationColumn); for example, a Point row's SUPP_REFUP and SUPP_REFDN both match
        /// SUPP_REF in Continuous files. The LinkData filters keep only rows whose ASSET_TYPE
        /// equals the enum name, such as "Point".
        /// </summary>
        private static readonly Dictionary<ShapeFileType, DbfFileRelationModel[]> _relationsModels = new Dictionary<ShapeFileType, DbfFileRelationModel[]>
        {
            { ShapeFileType.Point, new[]
            {
                new DbfFileRelationModel(
                    foreignColumn: ShapeFileCommon.SUPP_REF,
                    relationColumn: ShapeFileCommon.SUPP_REF,
                    fileType: ShapeFileType.Observation
                    ),
                new DbfFileRelationModel(
                    foreignColumn: ShapeFileCommon.SUPP_REFUP,
                    relationColumn: ShapeFileCommon.SUPP_REF,
                    fileType: ShapeFileType.Continuous
                    ),
                new DbfFileRelationModel(
                    foreignColumn: ShapeFileCommon.SUPP_REFDN,
                    relationColumn: ShapeFileCommon.SUPP_REF,
                    fileType: ShapeFileType.Continuous
                    ),
                new DbfFileRelationModel(
                    foreignColumn: ShapeFileCommon.SUPP_REF,
                    relationColumn: ShapeFileCommon.SUPP_REF,
                    fileType: ShapeFileType.LinkData,
                    filterFunc: r => r[ShapeFileCommon.ASSET_TYPE] == ShapeFileType.Point.ToString()
                    )
                }
            },
            { ShapeFileType.Continuous, new[]
            {
                new DbfFileRelationModel(
                    foreignColumn: ShapeFileCommon.SUPP_REF,
                    relationColumn: ShapeFileCommon.SUPP_REF,
                    fileType: ShapeFileType.Observation
                    ),
                new DbfFileRelationModel(
                    foreignColumn: ShapeFileCommon.SUPP_CONN,
                    relationColumn: ShapeFileCommon.SUPP_REF,
                    fileType: ShapeFileType.Point
                    ),
                new DbfFileRelationModel(
                    foreignColumn: ShapeFileCommon.SUPP_REF,
                    relationColumn: ShapeFileCommon.SUPP_REF,
                    fileType: ShapeFileType.LinkData,
                    filterFunc: r => r[ShapeFileCommon.ASSET_TYPE] == ShapeFileType.Continuous.ToString()
                    )
                }
            },
            { ShapeFileType.Region, new[]
            {
                new DbfFileRelationModel(
                    foreignColumn: ShapeFileCommon.SUPP_REF,
                    relationColumn: ShapeFileCommon.SUPP_REF,
                    fileType: ShapeFileType.Observation
                    ),
                new DbfFileRelationModel(
                    foreignColumn: ShapeFileCommon.SUPP_REF,
                    relationColumn: ShapeFileCommon.SUPP_REF,
                    fileType: ShapeFileType.LinkData,
                    filterFunc: r => r[ShapeFileCommon.ASSET_TYPE] == ShapeFileType.Region.ToString()
                    )
                }
            }
        };

        public string Catchment { get; }
        public string FullPath { get; }
        public ShapeFileType Type { get; }
        public List<DbfColumn> Columns { get; }
        public List<DbfRecord> Rows { get; }
        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for any Type other than Point,
        /// Continuous or Region.
        /// </summary>
        public DbfFileRelationModel[] RelationsModels => _relationsModels[Type];

        private DbfFileModel(string path, ShapeFileType type)
        {
            // Catchment is the folder that holds the file, or "" when GetDirectoryName returns
            // null.
            Catchment = Path.GetDirectoryName(path) ?? "";
            Type = type;
            FullPath = path;
            Columns = new List<DbfColumn>();
            Rows = new List<DbfRecord>();
            // Called last so that Rows and Columns already exist when records are appended.
            ReadDbfFileData(path);
        }

        /// <summary>
        /// Returns null, and reads nothing, when the name does not match a ShapeFileType.
        /// </summary>
        public static DbfFileModel GetDbfFileModel(string path)
        {
            var fileNameWithoutFirstExtension = Path.GetFileNameWithoutExtension(path);
            // Strips up to two extensions: "Point.shp.dbf" gives "Point.shp" and then "Point",
            // while "point.dbf" gives "point" twice; matching ignores case.
            var fileNameWithoutExtensions = Path.GetFileNameWithoutExtension(fileNameWithoutFirstExtension);

            if (!Enum.TryParse(fileNameWithoutExtensions, ignoreCase: true, out ShapeFileType type))
            {
                return null;
            }

            return new DbfFileModel(path, type);
        }

        /// <summary>
        /// Appends to Rows and Columns without clearing them, so each call adds another full copy
        /// of the table.
        /// </summary>
        public void ReadDbfFileData(string inputFile)
        {
            string fileDirectory = Path.GetDirectoryName(inputFile);
            string fileName = Path.GetFileName(inputFile);
            // Paths without a directory or file name part are skipped silently, leaving both lists
            // empty.
            if (fileDirectory == null || fileName == null) return;
            // Text fields are decoded with Windows code page 1252.
            DbfFile dbfFile = new DbfFile(Encoding.GetEncoding(1252));
            dbfFile.Open(Path.Combine(fileDirectory, fileName), FileMode.Open);
            try
            {
                // Records are read by index from 0 to RecordCount - 1, so Rows keeps the file
                // order.
                for (int k = 0; k < dbfFile.Header.RecordCount; k++)
                {
                    Rows.Add(dbfFile.Read(k));
                }
                for (int k = 0; k < dbfFile.Header.ColumnCount; k++)
                {
                    Columns.Add(dbfFile.Header[k]);
                }
            }
            finally
            {
                // Closing in finally releases the file even when a read throws.
                dbfFile.Close();
            }
        }
    }
    /// <summary>
    /// One link from a DBF file to rows of another shape file type; FilterFunc stays null when the
    /// three-argument constructor is used.
    /// </summary>
    public class DbfFileRelationModel
    {
        public DbfFileRelationModel(string foreignColumn, string relationColumn, ShapeFileType fileType)
        {
            ForeignColumn = foreignColumn;
            RelationColumn = relationColumn;
            Type = fileType;
        }

        public DbfFileRelationModel(string foreignColumn, string relationColumn, ShapeFileType fileType, Func<DbfRecord, bool> filterFunc)
        :this(foreignColumn, relationColumn, fileType)
        {
            FilterFunc = filterFunc;
        }

        public Func<DbfRecord, bool> FilterFunc { get; }
        public string ForeignColumn { get; }
        public string RelationColumn { get; }
        public ShapeFileType Type { get; }
    }
}
