/*
 * Data for one meta code: the code, the standard code it maps to, and flags for continuous
 * defects, clock-from, clock-to and quantification, all of which start false.
 */
using System.Text;

namespace TORLATIX.ValvaRia.AI.SDK.MetaCatalog
{
    public class MetaCode
    {
        public MetaCode()
        {
            AllowClockFrom = false;
            AllowClockTo = false;
            AllowContinuousDefect = false;
        }
        public string Code {get; set;}
        public string TargetCode {get; set;}
        public bool AllowContinuousDefect { get; set; }
        public bool AllowClockFrom { get; set; }
        public bool AllowClockTo { get; set; }
        public bool AllowQuantification { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Formats every property into one line with short labels.
            sb.AppendFormat("Code = {0}, TCode = {1}, AllowCont = {2}, AllowClock1 = {3}, AllowClock2 = {4}, AllowQuant = {5}", 
                Code, TargetCode, this.AllowContinuousDefect, AllowClockFrom, AllowClockTo, AllowQuantification);
            return sb.ToString();
        }
    }
}
