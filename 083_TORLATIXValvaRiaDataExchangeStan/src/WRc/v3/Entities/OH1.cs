using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    public class OH1
    {
        /// <summary>
        /// Operator's Unique Key
        /// </summary>
        public string OperatorKey { get; set; }

        /// <summary>
        /// 8 characters max field. Caveat, for consignment/service area and hence a potential unique identifier. Actual user defined fields differ between suppliers. For mobile systems this data will be held locally, for asset systems externally.
        /// </summary>
        public string JobNumber { get; set; }

        /// <summary>
        /// Unique reference number for job/consignment assigned on the mobile by the site crew.
        /// </summary>
        public string JobKey { get; set; }

        /// <summary>
        /// Catchment Key
        /// </summary>
        public string Catchment { get; set; }

        /// <summary>
        /// Street Key
        /// </summary>
        public string StreetKey { get; set; }

        /// <summary>
        /// District
        /// </summary>
        public string District { get; set; }

        /// <summary>
        /// Section Key
        /// </summary>
        public string SectionKey { get; set; }



        /// <summary>
        /// The fields are laid out at fixed widths: 3+12+8+10+10+1+3+11 = 58 characters. Longer
        /// values are cut and null values become blanks.
        /// </summary>
        public override string ToString()
        {
            StringBuilder record = new StringBuilder();
            record.Append("0H1");
            record.Append((OperatorKey ?? "").FillSpaces(12));
            record.Append((JobNumber ?? "").FillSpaces(8));
            record.Append((JobKey ?? "").FillSpaces(10));
            record.Append((Catchment ?? "").FillSpaces(10));
            record.Append((StreetKey ?? "").FillSpaces(1));
            record.Append((District ?? "").FillSpaces(3));
            record.Append((SectionKey ?? "").FillSpaces(11));

            return record.ToString();
        }

    }
}
