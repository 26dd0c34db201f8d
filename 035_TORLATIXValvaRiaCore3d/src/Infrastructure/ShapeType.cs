/*
 * Lists the cross-section shapes with fixed values 0 to 15. NotDefined is 0, so an unset shape
 * field reads as NotDefined. Only NotDefined, Circle and Ellipse carry a Description attribute.
 */
using System.ComponentModel;

namespace TORLATIX.ValvaRia.Core3d.Infrastructure
{
#pragma warning disable CA1815
    public enum ShapeType
    {
        [Description("nicht Definiert")]
        NotDefined = 0,
        [Description("Kreis")]
        Circle = 1,
        [Description("Ellipse")]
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
        CloverLeaf=13,
        Diamond=14,
        Pentagon=15,

    }
#pragma warning restore CA1815
}
