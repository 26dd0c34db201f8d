using System;
using System.Data;
using System.IO;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    internal static class DataSetXmlFile
    {
        /// <summary>
        /// Writes the data set as XML (its data, no inline schema) to a temporary file, hands the
        /// file's path to use, and deletes the file afterwards (Transformation reads the exported
        /// data and validates the data to import through it).
        /// </summary>
        public static void AsXmlFile(this DataSet dataSet, Action<string> use)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                dataSet.WriteXml(path);
                use(path);
            }
            finally
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }
    }
}
