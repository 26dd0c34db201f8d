/*
 * Hosts a WCF service type behind a given contract and publishes metadata under "<base>/metadata/"
 * with help pages enabled. On construction each host registers itself in VXHostManager.Hosts under
 * its first base address. It reports Opened, Closed and unknown messages through one static
 * OnMessage delegate that all hosts share. AddEndpoint adds SOAP and REST endpoints. AddVXBehavior
 * installs VXServiceBehavior, and when the host opens that behavior gives every endpoint
 * dispatcher a VXInstanceProvider. The provider builds service objects with the repository number.
 * Both methods have to run before Open, because WCF applies service behaviors while the host is
 * opening.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;
using System.ServiceModel.Web;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataService
{
    public class VXServiceHost : ServiceHost
    {
        private Type m_interfaceType = null;
        private String m_baseAddress = null;
      
        public VXServiceHost(Type interfaceType, Type serviceType, params Uri[] baseAddresses)
            : base(serviceType, baseAddresses)
        {
            m_interfaceType = interfaceType;
            // An empty baseAddresses array throws here. This string is both the registry key and
            // the root of the metadata URL.
            m_baseAddress = baseAddresses[0].ToString();
            // Ten-minute limits on opening and closing the host.
            CloseTimeout = new System.TimeSpan(0, 10, 0);
            OpenTimeout = new System.TimeSpan(0, 10, 0);
            Opened += new EventHandler(VXServiceHost_Opened);
            Closed += new EventHandler(VXServiceHost_Closed);
            UnknownMessageReceived += new EventHandler<UnknownMessageReceivedEventArgs>(VXServiceHost_UnknownMessageReceived);

            AddDebugBehavior();
            AddMetaBehavior();
            // Registration happens before Open. A closed host gives its base address up to the new
            // one; a second host with the same first base address as a host not closed makes
            // Dictionary.Add throw, so each such host needs a distinct base address.
            VXServiceHost registered;
            if (VXHostManager.Hosts.TryGetValue(m_baseAddress, out registered) && registered.State == CommunicationState.Closed)
                VXHostManager.Hosts.Remove(m_baseAddress);
            VXHostManager.Hosts.Add(m_baseAddress, this);
        }

        private void AddDebugBehavior()
        {
            ServiceDebugBehavior debugBehavior = Description.Behaviors.Find<ServiceDebugBehavior>();
            if (debugBehavior == null)
            {
                debugBehavior = new ServiceDebugBehavior();
                Description.Behaviors.Add(debugBehavior);
            }
            // Fault messages leave out exception details even though the HTTP and HTTPS help pages
            // are on.
            debugBehavior.IncludeExceptionDetailInFaults = false;
            debugBehavior.HttpHelpPageEnabled = true;
            debugBehavior.HttpsHelpPageEnabled = true;
        }

        private void AddMetaBehavior()
        {
            ServiceMetadataBehavior metaBehavior = Description.Behaviors.Find<ServiceMetadataBehavior>();
            if (metaBehavior == null)
            {
                metaBehavior = new ServiceMetadataBehavior();
                Description.Behaviors.Add(metaBehavior);
            }
            metaBehavior.HttpGetEnabled = true;
            string baseAddress = (m_baseAddress.EndsWith("/")) ? m_baseAddress + "metadata/" : m_baseAddress + "/metadata/";
            metaBehavior.HttpGetUrl = new Uri(baseAddress);
            metaBehavior.MetadataExporter.PolicyVersion = PolicyVersion.Default;
        }

        /// <summary>
        /// Both names are relative addresses under the base address. A null or empty name skips
        /// that endpoint, so a call can add zero, one or two endpoints on the same contract.
        /// </summary>
        public void AddEndpoint(string serviceName, string restName)
        {
            if (!string.IsNullOrEmpty(serviceName))
            {
                ServiceEndpoint ep = this.AddServiceEndpoint(m_interfaceType, new WSHttpBinding(), serviceName);
            }
            if (!string.IsNullOrEmpty(restName))
            {
                ServiceEndpoint ep = this.AddServiceEndpoint(m_interfaceType, new WebHttpBinding(), restName);
                WebHttpBehavior wb = new WebHttpBehavior();
                // The response format follows the request, for example its Accept header, and
                // falls back to JSON when the request gives no hint.
                wb.AutomaticFormatSelectionEnabled = true;
                wb.DefaultBodyStyle = WebMessageBodyStyle.Bare;
                wb.FaultExceptionEnabled = true;
                wb.HelpEnabled = true;
                wb.DefaultOutgoingRequestFormat = WebMessageFormat.Json;
                wb.DefaultOutgoingResponseFormat = WebMessageFormat.Json;
                ep.Behaviors.Add(wb);
            }
        }

        /// <summary>
        /// Only the first call installs the behavior. A later call with a different
        /// repositoryNumber finds the existing behavior and changes nothing.
        /// </summary>
        public void AddVXBehavior(int repositoryNumber)
        {
            VXServiceBehavior wsb = Description.Behaviors.Find<VXServiceBehavior>();
            if (wsb == null)
            {
                wsb = new VXServiceBehavior(repositoryNumber);
                Description.Behaviors.Add(wsb);
            }
        }

        /// <summary>
        /// Static, so one delegate serves every host. The setter replaces the whole delegate rather
        /// than adding a handler to it.
        /// </summary>
        private static event DataService_OnMessage m_onMessage = null;

        public static DataService_OnMessage OnMessage
        {
            get { return VXServiceHost.m_onMessage; }
            set { VXServiceHost.m_onMessage = value; }
        }


        private void VXServiceHost_Opened(object sender, EventArgs e)
        {
            if (m_onMessage != null)
                m_onMessage(this, "Opened", ConsoleColor.Black, ConsoleColor.White);
        }

        private void VXServiceHost_Closed(object sender, EventArgs e)
        {
            if (m_onMessage != null)
                m_onMessage(this, "Closed", ConsoleColor.Black, ConsoleColor.White);
        }

        private void VXServiceHost_UnknownMessageReceived(object sender, UnknownMessageReceivedEventArgs e)
        {
            if (m_onMessage != null)
                m_onMessage(this, "Message: " + e.Message.ToString() + "\r\n", ConsoleColor.Black, ConsoleColor.White);
        }
    }


    /// <summary>
    /// Builds service objects with a fixed repository number instead of relying on a parameterless
    /// constructor.
    /// </summary>
    sealed class VXInstanceProvider : IInstanceProvider
    {
        readonly Type m_serviceType = null;
        readonly int m_repositoryNumber;

        public VXInstanceProvider(Type serviceType, int repositoryNumber)
        {       
            m_serviceType = serviceType;
            m_repositoryNumber = repositoryNumber;
        }

        public object GetInstance(InstanceContext instanceContext)
        {
            return GetInstance(instanceContext, null);
        }

        public object GetInstance(InstanceContext instanceContext, System.ServiceModel.Channels.Message message)
        {
            // Types are compared exactly, so a subclass of these four services gets no instance.
            // Any other type gets null.
            if (m_serviceType == typeof(SystemService))
                return new SystemService(m_repositoryNumber);
            if (m_serviceType == typeof(UserService))
                return new UserService(m_repositoryNumber);
            if (m_serviceType == typeof(MetaService))
                return new MetaService(m_repositoryNumber);
            if (m_serviceType == typeof(CatalogService))
                return new CatalogService(m_repositoryNumber);

            return null;
        }

        /// <summary>
        /// Nothing is released or disposed here when WCF discards an instance.
        /// </summary>
        public void ReleaseInstance(InstanceContext instanceConext, object instance)
        { }
    }

    sealed class VXServiceBehavior : IServiceBehavior
    {
        readonly int m_repositoryNumber;

        public VXServiceBehavior(int repositoryNumber)
        {
            m_repositoryNumber = repositoryNumber;          
        }

        /// <summary>
        /// WCF calls this after the channel dispatchers exist. Each endpoint dispatcher gets its
        /// own provider, and all of them share this behavior's service type and repository number.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase channelDispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                ChannelDispatcher channelDispatcher = channelDispatcherBase as ChannelDispatcher;
                if (channelDispatcher != null)
                {
                    foreach (EndpointDispatcher endpointDispatcher in channelDispatcher.Endpoints)
                    {
                        endpointDispatcher.DispatchRuntime.InstanceProvider = new VXInstanceProvider(serviceDescription.ServiceType,m_repositoryNumber);
                    }
                }
            }
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        { }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        { }
    }
}
