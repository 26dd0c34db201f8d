/*
 * Holds the second header record of an inspection and renders it as one fixed-width text line.
 */
using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    public class OH2
    {
        /// <summary>
        /// Inspection date
        ///</summary>
        public string InpectionStartDate { get; set; }
        /// <summary>
        /// Inspection time
        /// </summary>
        public string InspectionStartTime { get; set; }
        /// <summary>
        /// Street name
        /// </summary>
        public string Street { get; set; }
        /// <summary>
        /// City
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// The line is "0H2" followed by fields of 6, 4, 30 and 20 characters, 63 in all.
        /// FillSpaces pads shorter values with spaces and cuts off longer ones, and a null value
        /// becomes blanks.
        /// </summary>
        public override string ToString()
        {
            StringBuilder record = new StringBuilder();
            record.Append("0H2");
            record.Append((InpectionStartDate ?? "").FillSpaces(6));
            record.Append((InspectionStartTime ?? "").FillSpaces(4));
            record.Append((Street ?? "").FillSpaces(30));
            record.Append((City ?? "").FillSpaces(20));

            return record.ToString();
        }
    }
}
