/*
 * Exposes the point list publicly, with a copy constructor and a Clone that builds a new list from
 * the current one.
 */
namespace cliext
{
    public class PointList : cliext.impl.PointListCore
    {
        /// <summary>
        /// The copy passes through PointListCore to PointListBase2, which hands _Right to its base
        /// as an IEnumerable&lt;Point&gt;.
        /// </summary>
        public PointList(PointList _Right)
            : base(_Right)
        {
        }

        public PointList()
        {
        }

        public override object Clone()
        {
            // return copy of sequence
            return new PointList(this);
        }
    }
}
