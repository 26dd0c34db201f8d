/// <summary>
/// Horizontal and vertical vector projections.
/// </summary>
public struct sProjection
{
    /// <summary>
    /// Horizontal projection.
    /// </summary>
    public int[] horizontal;
    /// <summary>
    /// Vertical projection.
    /// </summary>
    public int[] vertical;
}
