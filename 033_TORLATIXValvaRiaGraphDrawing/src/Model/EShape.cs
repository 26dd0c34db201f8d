/*
 * Shape kinds numbered 1 to 15; default(EShape) is 0 and matches none of the named members.
 */
namespace TORLATIX.ValvaRia.GraphDrawing.Model
{
    public enum EShape
    {
        Circle = 1,
        Ellipse = 2,
        Egg = 3,
        Maul = 4,
        U = 5,
        Bogen = 6,
        Rectangle = 7,
        Square = 8,
        Trapeze = 9,
        Hexagon = 10,
        Octogon = 11,
        Triangle = 12,
        CloverLeaf = 13,
        Diamond = 14,
        Pentagon = 15
    }
}
