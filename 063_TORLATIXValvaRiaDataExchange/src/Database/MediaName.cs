/*
 * Collects the file names of one clip and up to six pictures from a set of data rows, picking each
 * by its OMM_TYPE code. The constructor hands the rows to AssigValues, which fills every property
 * from them; a code with no matching row yields an empty string.
 */
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    internal class MediaName
    {
        public string Clip { get; set; }
        public string Picture1 { get; set; }
        public string Picture2 { get; set; }
        public string Picture3 { get; set; }
        public string Picture4 { get; set; }
        public string Picture5 { get; set; }
        public string Picture6 { get; set; }


        public MediaName(System.Collections.Generic.IEnumerable<DataRow> rows)
        {
            // ToArray enumerates the source once, so each of the seven lookups scans the same
            // array instead of re-running a lazy query.
            AssigValues(rows.ToArray());
        }

        private void AssigValues(DataRow[] rows)
        {
            // FirstOrDefault keeps only the first matching row, so later rows with the same code
            // are ignored; the comparison is exact and case-sensitive.
            DataRow fList = rows.FirstOrDefault(x => x.Field<string>("OMM_TYPE") == "CLI");
            // Only a missing row becomes empty; a matching row whose file name is DBNull still
            // gives null here.
            Clip = fList == null ? string.Empty : fList.Field<string>("OMM_FileName");

            fList = rows.FirstOrDefault(x => x.Field<string>("OMM_TYPE") == "PI1");
            Picture1 = fList == null ? string.Empty : fList.Field<string>("OMM_FileName");

            fList = rows.FirstOrDefault(x => x.Field<string>("OMM_TYPE") == "PI2");
            Picture2 = fList == null ? string.Empty : fList.Field<string>("OMM_FileName");

            fList = rows.FirstOrDefault(x => x.Field<string>("OMM_TYPE") == "PI3");
            Picture3 = fList == null ? string.Empty : fList.Field<string>("OMM_FileName");

            fList = rows.FirstOrDefault(x => x.Field<string>("OMM_TYPE") == "PI4");
            Picture4 = fList == null ? string.Empty : fList.Field<string>("OMM_FileName");

            fList = rows.FirstOrDefault(x => x.Field<string>("OMM_TYPE") == "PI5");
            Picture5 = fList == null ? string.Empty : fList.Field<string>("OMM_FileName");

            fList = rows.FirstOrDefault(x => x.Field<string>("OMM_TYPE") == "PI6");
            Picture6 = fList == null ? string.Empty : fList.Field<string>("OMM_FileName");
        }
    }

}
