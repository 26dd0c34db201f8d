namespace TileCacheBuilder.Model
{
    /// <summary>
    /// Пространственное положение объекта
    /// </summary>
    public interface ILocation
    {
        /// <summary>
        /// Долгота восточной границы.
        /// </summary>
        double? EastLongitude { get; }

        /// <summary>
        /// Широта северной границы.
        /// </summary>
        double? NorthLatitude { get; }

        /// <summary>
        /// Широта южной границы.
        /// </summary>
        double? SouthLatitude { get; }

        /// <summary>
        /// Долгота западной границы.
        /// </summary>
        double? WestLongitude { get; }
    }
}
