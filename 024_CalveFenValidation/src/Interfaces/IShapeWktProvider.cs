/*
 * Declares reading single coordinates and 2D or 3D lengths from WKT strings.
 */
namespace CalveFen.Validation.Interfaces;
public interface IShapeWktProvider
{
    decimal? GetX(string wkt);

    decimal? GetY(string wkt);

    decimal? GetZ(string wkt);

    double Get2DLength(string wkt);

    double Get3DLength(string wkt);
}
