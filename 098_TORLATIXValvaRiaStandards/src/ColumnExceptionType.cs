/*
 * Classifies a column exception as Material, Profile, or Unknown (0).
 */
namespace TORLATIX.ValvaRia.Standards
{
    public enum ColumnExceptionType
    {
        Unknown = 0,

        Material = 1,

        Profile = 2,
    }
}
