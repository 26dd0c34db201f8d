/*
 * Contract Point and Line share for collecting fields and vertices.
 */
namespace ExportDwgModels
{
    public interface IShape
    {
        void AddField(Field field);
        void AddVertex(Vertex vertex);
    }
}
