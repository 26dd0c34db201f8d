/*
 * Describes one filter condition on a member, with a value or numeric range, and holds nested
 * alternatives in OrWheres, which the constructor creates empty.
 */
using System.Collections.Generic;

namespace TORLATIX.UniDataProvider.DataCollection
{
    public sealed class UniWhere
    {
        public string Member { get; set; }
        public string Compare { get; set; }
        public bool Negate { get; set; }
        public object Value { get; set; }
        public double RangeFrom { get; set; }
        public double RangeTo { get; set; }
        public double RangeStep { get; set; }

        public List<UniWhere> OrWheres { get; private set; }

        public UniWhere()
        {
            OrWheres = new List<UniWhere>();
        }
    }
}
