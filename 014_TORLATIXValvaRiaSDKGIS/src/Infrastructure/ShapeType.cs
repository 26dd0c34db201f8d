namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

/// <summary>
/// Defines supported predefined shape types.
/// Each shape represents a specific section geometry in ValvaRia VX.
/// </summary>
public enum ShapeType
{
    /// <summary>
    /// The values are explicit, so the numbers stay fixed if members are reordered.
    /// </summary>
    NotDefined = 0,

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
    Pentagon = 15,
}
