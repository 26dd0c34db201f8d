/*
 * Passes default and copy construction straight to VertexListBase and adds nothing else.
 */
namespace cliext.impl
{
    public class VertexListImpl : VertexListBase
    {
        public VertexListImpl(VertexListImpl _Right) : base((VertexListBase)_Right)
        {
        }

        public VertexListImpl()
        {
        }
    }
}
