using System.Drawing;

/// <summary>
///	Chaincode structure which is used by the chaincode functions.
/// </summary>
public struct sChaincode
{
	/// <summary>
	/// Starting point, in image coordinates.
	/// </summary>
	public Point start;
	/// <summary>
	/// Compressed contour, encoded in chaincode notation.
	/// </summary>
	public string code;
	/// <summary>
	/// Total perimeter of the contour.
	/// </summary>
	public double perimeter;
	/// <summary>
	/// Area of the region, in pixels.
	/// </summary>
	public int area;
	/// <summary>
	///	Region of the contour.
	/// </summary>
	public Rectangle region;
}
