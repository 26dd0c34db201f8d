/*
 * Builds a fixed-width operation code from an opCode, a measured value and a code. A class digit
 * is chosen from ranges keyed by regular expression, and the code is shortened to two characters.
 * The three parts are then joined with ToStringWithSpecificSize at widths 4, 1 and 2.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators
{
	public abstract class IsyBauOpCodeCreator
    {
        private readonly Dictionary<string, List<ObservationRangeClass>> m_observationRangeClass;

        /// <summary>
        /// One range of a class table. A null Min or Max leaves that side open, and ClassValue is
        /// the digit emitted for a match.
        /// </summary>
        public class ObservationRangeClass
        {
	        public decimal? Min { get; set; }
	        public decimal? Max { get; set; }
	        public int ClassValue { get; set; }
        }

        protected IsyBauOpCodeCreator(Dictionary<string, List<ObservationRangeClass>> observationRangeClass)
        {
            m_observationRangeClass = observationRangeClass;
        }

        public string GenerateOpCode(string opCode, decimal? q2, string cdCode1)
        {
            if (string.IsNullOrEmpty(opCode))
                return string.Empty;

            string classValue = "";
            // The first key whose pattern matches is used, in dictionary enumeration order. When
            // none matches, the default pair has a null Value and no class is added.
            var matchedList = m_observationRangeClass.FirstOrDefault(x => Regex.IsMatch(opCode, x.Key));
            if (matchedList.Value != null)
            {
                // Ranges are half-open, Min up to but not including Max. With ranges (null,5)->1
                // and (5,null)->2, a q2 of 5 fails the first and gets "2". A null q2 matches only
                // a range with both bounds null.
                var obsRC = matchedList.Value.FirstOrDefault(x =>
                    (x.Min != null && x.Min <= q2 && x.Max != null && q2 < x.Max) ||
                    (x.Min == null && x.Max != null && q2 < x.Max) ||
                    (x.Min != null && x.Min <= q2 && x.Max == null)||
                    (x.Min == null && x.Max == null));

                if (obsRC != null)
                     classValue = obsRC.ClassValue.ToString();
            }

            // A code longer than two characters keeps its first and last character, so "ABC"
            // becomes "AC".
            if (!string.IsNullOrEmpty(cdCode1) && cdCode1.Length > 2)
                cdCode1 = cdCode1.First() + cdCode1.Last().ToString();

            return $"{opCode.ToStringWithSpecificSize(4, ' ')}{classValue.ToStringWithSpecificSize(1, ' ')}{cdCode1.ToStringWithSpecificSize(2, ' ')}";
        }
    }
}
