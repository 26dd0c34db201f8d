namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Settings
{
    /// <summary>
    /// Indication from where the Z coordinate should be obtained.
    /// </summary>
    public enum ZCoordinateSource
    {
        /// <summary>
        /// Shape (0) is the default value of a field of this type.
        /// </summary>
        Shape = 0,
        Field = 1
    }
}
