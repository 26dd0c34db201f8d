/*
 * Answers whether an integer-numbered feature is licensed.
 */
namespace ValvaRia.Measurement3D.Interfaces
{
    public interface ILicenseProvider
    {
        bool HasLicenseFor(int featureNumber);
    }
}
