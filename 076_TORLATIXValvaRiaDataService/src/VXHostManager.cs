/*
 * Keeps one process-wide map from a host's first base address, in its Uri.ToString form, to the
 * VXServiceHost registered there; each VXServiceHost constructor fills it. Through a single shared
 * service instance, it answers version and per-address state queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;

namespace TORLATIX.ValvaRia.DataService
{
    [ServiceBehavior(
         ConcurrencyMode = ConcurrencyMode.Single,
         InstanceContextMode = InstanceContextMode.Single,
         AddressFilterMode = AddressFilterMode.Any)]
    public class VXHostManager : IVXHostManager
    {
        private static Dictionary<string, VXServiceHost> m_hosts = new Dictionary<string, VXServiceHost>();
        
        public static Dictionary<string, VXServiceHost> Hosts
        {
            get { return m_hosts; }
            set { m_hosts = value; }
        }        

        public VXHostManager()
        {
        }
      
        public String GetVersion()
        {
            return "1.0.0.1";
        }

        public String GetStatus(String listenerUrl)
        {
            try
            {
                VXServiceHost serviceHost = m_hosts[listenerUrl];
                return serviceHost.State.ToString();
            }
            catch (Exception)
            { }
            return null;
        }

        
    }
}
