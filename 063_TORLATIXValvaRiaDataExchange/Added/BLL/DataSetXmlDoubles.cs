using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    internal static class DataSetXmlDoubles
    {
        /// <summary>
        /// Reads the XML data file into the data set (whose schema is loaded) like ReadXml, where the
        /// values of its Double, Single and Decimal columns may also be written with a decimal comma
        /// ("1,5"), as the import's type check lets them through: those are read as "1.5".
        /// </summary>
        public static void ReadXmlDoubleSafe(this DataSet dataSet, string fileName)
        {
            var numberColumns = new HashSet<string>(dataSet.Tables.Cast<DataTable>().SelectMany(table => table.Columns.Cast<DataColumn>()
                .Where(column => column.DataType == typeof(double) || column.DataType == typeof(float) || column.DataType == typeof(decimal))
                .Select(column => table.TableName + "/" + column.ColumnName)));
            XDocument document = XDocument.Load(fileName);
            foreach (XElement element in document.Descendants().Where(e => !e.HasElements && e.Parent != null))
            {
                if (numberColumns.Contains(element.Parent.Name.LocalName + "/" + element.Name.LocalName))
                {
                    element.Value = element.Value.Replace(',', '.');
                }
            }
            using (var reader = document.CreateReader())
            {
                dataSet.ReadXml(reader);
            }
        }
    }
}
