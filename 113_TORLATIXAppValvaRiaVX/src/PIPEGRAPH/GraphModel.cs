/*
 * Declares an empty model class with only a parameterless constructor.
 */
namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH
{
    public class GraphModel
    {
        public GraphModel()
        {

        }
    }
}
