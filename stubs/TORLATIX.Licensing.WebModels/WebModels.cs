// Stand-in for the licence web portal's models (the portal and its licence/billing server are not here):
// the enums whose values the web translations name, and the namespaces their files import.
namespace TORLATIX.Licensing.WebModels.Enums
{
    public enum WebPaymentType { PayPal, CreditCard }

    public enum VatTreatmentType { UnitedKingdomt, EuropeanUnion, NonEuropeanUnion }

    public enum LicenseType { Basic, Trial }
}

namespace TORLATIX.Licensing.WebModels.Constants
{
    // The translations import this namespace and use nothing of it.
    internal static class NamespaceOnly { }
}
