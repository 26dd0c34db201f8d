/*
 * Writes one GIS file model to a DBF file at its export path, replacing any file already there.
 * Each column model becomes one header column. Each row is a dictionary from column name to value
 * and becomes one record. The file is closed in the finally block even when writing a row fails.
 */
using System;
using System.IO;
using System.Text;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BLL.DBF;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export
{
    public class DbfFileExportProvider : IGisFileExportProvider
    {
        public void DoWrite(GisFileModel fileModel)
        {
            var dbfFile = new DbfFile(Encoding.GetEncoding(1252)); 
            dbfFile.Open(fileModel.ExportFullPath, FileMode.Create);
            try
            {
                foreach (var gisColumnModel in fileModel.Columns)
                {
                    dbfFile.Header.AddColumn(gisColumnModel);
                }
            
                // A single record object bound to the header is filled and written once per row.
                // It allows decimal, integer and string values that don't fit their column to be
                // truncated rather than rejected.
                var dbfRecord = new DbfRecord(dbfFile.Header);
                dbfRecord.AllowDecimalTruncate = true;
                dbfRecord.AllowIntegerTruncate = true;
                dbfRecord.AllowStringTurncate = true;

                foreach (var item in fileModel.Rows)
                {
                    foreach (var kvp in item)
                    {
                        // Each dictionary key is looked up by column name, so a row's keys must
                        // match names of the columns added above.
                        var nerColIndex = dbfRecord.FindColumn(kvp.Key);
                        if (dbfRecord.Column(nerColIndex).ColumnType == DbfColumn.DbfColumnType.Integer)
                        {
                            // Integer columns get the value converted to Int32 and written as
                            // text. For example, 7.0 gives "7", and Convert.ToInt32 rounds 2.5 to
                            // 2. Null stays null.
                            dbfRecord[nerColIndex] = kvp.Value == null ? null : (System.Convert.ToInt32(kvp.Value)).ToString();
                        }
                        else
                        {
                            dbfRecord[nerColIndex] = kvp.Value?.ToString();
                        }
                    }

                    dbfFile.Write(dbfRecord, true);
                }
            }
            finally
            {
                dbfFile.Close();
            }
        }
    }
}
