/*
 * Holds the web integration settings: the base web path, the retry limit and the IP-address flag.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class WebIntegrationConfig
    {
        public string ValvaRiaWebPath { get; set; }
        private int m_maxRetries;
        public int MaxRetries { 
            // A stored value of 0 or less reads as 10.
            get => m_maxRetries > 0 ? m_maxRetries : 10;
            set => m_maxRetries = value; }
        public bool UseIpAddress { get; set; }
    }
}
