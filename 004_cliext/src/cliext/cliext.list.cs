/*
 * Public vertex list type; Clone builds a new list through the copy constructor, which hands the
 * source to the base.
 */
namespace cliext
{
    public class VertexList : cliext.impl.VertexListImpl
    {
        public VertexList(VertexList _Right) : base((cliext.impl.VertexListImpl)_Right)
        {
        }

        public VertexList()
        {
        }

        public override object Clone()
        {
            return new VertexList(this);
        }
    }
}
