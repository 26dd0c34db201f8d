/*
 * Extends a DBF header so that one GIS column model can be added as a DBF column, choosing the DBF
 * type and a field length from the model's field type code.
 */
using TORLATIX.ValvaRia.DataExchange.Standards;

using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;

using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BLL.DBF;



namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities
{
    internal static class DbfExtension
    {
        public static void AddColumn(this DbfHeader header, GisColumnModel column)
        {
            var length = column.FieldLength;
            var type = DbfColumn.DbfColumnType.Character;
            // INT always gets length 4. DEC and any unknown code replace a zero length with 12 or
            // 254, so an unknown code with length 0 becomes Character of 254. DAT keeps the given
            // length.
            switch (column.FieldType)
            {
                case "INT":
                    length = 4;
                    type = DbfColumn.DbfColumnType.Integer;
                    break;
                case "DEC":
                    type = DbfColumn.DbfColumnType.Numeric;
                    length = length == 0 ? 12 : length;
                    break;
                case "DAT":
                    type = DbfColumn.DbfColumnType.Date;
                    break;
                default:
                    length = length == 0 ? 254 : length;
                    break;
            }
            header.AddColumn(new DbfColumn(column.MapColumnName, type, length, column.Precision));
        }
    }
}
