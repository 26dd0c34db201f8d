/*
 * Empty marker attribute; missing-XML-comment warnings (CS1591) are suppressed here.
 */
#pragma warning disable 1591

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    internal class AddedInIsybau2017Attribute : System.Attribute
    {
    }
}
