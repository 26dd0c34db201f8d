using System.Linq;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    public class OD1
    {
        /// <summary>
        /// Video reference
        ///</summary>
        public string VideoName { get; set; }
        /// <summary>
        /// Image reference
        ///</summary>
        public string ImangeName { get; set; }
        /// <summary>
        /// Distance/linear measurement.
        ///</summary>
        public string Distance { get; set; }
        /// <summary>
        /// ValvaRia Op Code
        ///</summary>
        public string OpCode1 { get; set; }
        /// <summary>
        /// WRc Op Code 
        ///</summary>
        public string OpCode { get; set; }
        /// <summary>
        /// A measurement for the extent or severity of the defect .It is formatted numerically in 3 character width.
        ///</summary>
        public string Q1Value { get; set; }
        /// <summary>
        /// Clock position from
        ///</summary>
        public string ClockFrom { get; set; }
        /// <summary>
        /// Clock position to.
        /// Should be used when the rotary observation records where a run of the pipe between two specified positions.
        ///</summary>
        public string ClockTo { get; set; }
        /// <summary>
        /// Depth of intrusion.
        ///</summary>
        public string Intrusion { get; set; }
        /// <summary>
        /// Memo text
        ///</summary>
        public string Memo { get; set; }

        /// <summary>
        /// The fields are laid out at fixed widths: 3+4+3+5+2+4+2+2+4+30 = 59 characters. Q1Value
        /// is not part of the record.
        /// </summary>
        public override string ToString()
        {
            StringBuilder record = new StringBuilder();
            record.Append("0D1");
            // 4 
            record.Append((VideoName ?? "").FillSpaces(4));
            //3
            record.Append((ImangeName ?? "").FillSpaces(3));
            //5
            record.Append((Distance ?? "").FillSpaces(5));
            // 2
            record.Append((OpCode1 ?? "").FillSpaces(2));
            // 4
            record.Append((OpCode ?? "").FillSpaces(4));
            //2
            record.Append((ClockFrom ?? "").FillSpaces(2));
            //2
            record.Append((ClockTo ?? "").FillSpaces(2));
            //4
            record.Append((Intrusion ?? "").FillSpaces(4));
            //30
            record.Append((Memo ?? "").FillSpaces(30));

            return record.ToString();
        }
    }
}
