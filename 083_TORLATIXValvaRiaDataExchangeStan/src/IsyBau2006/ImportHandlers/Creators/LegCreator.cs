/*
 * Holds the import context and its model, and translates numeric leg type codes into short leg
 * type names.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau2006.ImportHandlers.Creators
{
    public class LegCreator
    {
        private readonly DataExchangeContext m_context;
        private readonly ValvariaModelImport m_valvariaModel;

        public LegCreator(DataExchangeContext context)
        {
            m_context = context;
            m_valvariaModel = m_context.GetValvariaModel<ValvariaModelImport>();
        }

        /// <summary>
        /// "0" to "3" map to SEC, LAT, DEP and GUL. Any other value, including null, empty or
        /// padded strings such as " 1", yields "UKN".
        /// </summary>
        private string GetLegType(string type)
        {
            switch (type)
            {
                case "0":
                    return "SEC";
                case "1":
                    return "LAT";
                case "2":
                    return "DEP";
                case "3":
                    return "GUL";
                default:
                    return "UKN";
            }
        }
    }
}
