using System;
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D.VX
{
    /// <summary>
    /// The licence answers the 3D measurement asks for, handed in by VX's section and lateral
    /// windows from the program's current licence (SectionForm, LSForm).
    /// </summary>
    public class LicenseProvider : ILicenseProvider
    {
        private readonly Func<int, bool> _hasLicenseForFeature;

        public LicenseProvider(Func<int, bool> hasLicenseForFeature)
        {
            _hasLicenseForFeature = hasLicenseForFeature ?? throw new ArgumentNullException(nameof(hasLicenseForFeature));
        }

        public bool HasLicenseFor(int featureNumber) => _hasLicenseForFeature(featureNumber);
    }
}
