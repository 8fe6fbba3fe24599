/*
 * WCF client proxy for the monitor's container service, passing Update and ClearModel straight to
 * its channel. Create builds one for a fixed local HTTP endpoint with no security, while the other
 * constructors hand configuration names, addresses or bindings to ClientBase. Dispose closes the
 * connection but falls back to Abort when the channel is faulted or Close throws, so disposing
 * inside a using block does not raise.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Xray.Common
{
    public class ContainerXrayServiceClient : ClientBase<IContainerXrayService>, IContainerXrayService, IDisposable
    {
        public static ContainerXrayServiceClient Create()
        {
            var endpoint = new EndpointAddress("http://localhost:8999/xray");
            Binding binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
            return new ContainerXrayServiceClient(binding, endpoint);
        }

        public ContainerXrayServiceClient()
        {
        }

        public ContainerXrayServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public ContainerXrayServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ContainerXrayServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public ContainerXrayServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public void Update(Model model)
        {
            Channel.Update(model);
        }

        public void ClearModel()
        {
            Channel.ClearModel();
        }

        public void Dispose()
        {
            // Closing a faulted channel throws, so a faulted client is aborted directly instead.
            if (State == CommunicationState.Faulted)
            {
                Abort();
            }
            else
            {
                try
                {
                    Close();
                }
                catch
                {
                    // Abort releases the channel without the graceful shutdown that Close
                    // attempted.
                    Abort();
                }
            }
        }
    }
}
