/*
 * Holds the deserialized DATA of every parsed input file and reads the schema type from the first
 * file's FD records.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150
{
    public class DwaM150StandardModel
    {
        public List<DATA> InputFiles { get; set; }

        public DwaM150StandardModel()
        {
            InputFiles = new List<DATA>();
        }

        /// <summary>
        /// Needs at least one input file; when the first file has no FD items, schemaType.A is
        /// returned.
        /// </summary>
        public schemaType GetSchemaType()
        {
            if (InputFiles[0].ItemsFd != null && InputFiles[0].ItemsFd.Count > 0)
            {
                return InputFiles[0].ItemsFd[0].FD002;
            }
            return schemaType.A;
        }
    }
}
