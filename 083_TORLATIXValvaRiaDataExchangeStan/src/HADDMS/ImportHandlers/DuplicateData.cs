
/*
 * Holds a shape file type, a key and the DBF records grouped under it, with no behaviour of its
 * own.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BLL.DBF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers
{
    public class DuplicateData
    {
        public ShapeFileType ShapeType { get; set; }
        public string Key { get; set; }
        public List<DbfRecord> Records { get; set; }
    }
}
