/*
 * Carries two name strings that never read back as null: both fields start as "Not defined", and
 * both setters replace null with that text. An empty string is kept as it is.
 */
#region <<  USING >>


#endregion

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ABH
    {
        string m_Inspector = "Not defined";
        string m_InspectorsCompany = "Not defined";

        public string NAME_INSPECTOR
        {
            get => m_Inspector ?? "Not defined";
            set => m_Inspector = value ?? "Not defined";
        }

        public string NAME_INSPECTORS_COMPANY
        {
            get => m_InspectorsCompany ?? "Not defined";
            set => m_InspectorsCompany = value ?? "Not defined";
        }
    }
}
