/*
 * Shared string constants: three element-type names and the default file extension; callers
 * compile these literal values in.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon
{
    public class DanDasConsts
    {
        public const string LEDNING = "Ledning";
        public const string STIK = "Stik";
        public const string BROEND = "Broend";

        public const string DEFAULT_EXTENSION = ".xml";
    }
}
