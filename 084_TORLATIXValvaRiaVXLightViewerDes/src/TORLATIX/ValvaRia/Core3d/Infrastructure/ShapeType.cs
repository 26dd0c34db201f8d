/*
 * Lists cross-section shape kinds. NotDefined is 0 and the rest count up from 1 in declared order,
 * so inserting or reordering members changes their numeric values.
 */
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.Core3d.Infrastructure
{
    public enum ShapeType
    {
        NotDefined = 0,
        Circle,
        Ellipse,
        Egg,
        Maul,
        U,
        Bogen,
        Rectangle,
        Square,
        Trapeze,
        Hexagon,
        Octogon,
        Triangle,
        CloverLeaf,
        Diamond,
        Pentagon
    }
}
