/*
 * Hosts one service instance with WCF at a base address, opening it in the constructor and
 * enabling metadata retrieval over HTTP GET. HostInstance returns that instance, and Close or
 * Dispose shut the host down.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace Xray.Common
{
    public class HostWrapper<TContract> : IDisposable
    {
        private readonly ServiceHost _host;
        private readonly TContract _instance;

        public HostWrapper(TContract instance, Uri baseAddress)
        {
            // A host built from an instance requires the service to use single instance context
            // mode, otherwise Open throws.
            _host = new ServiceHost(instance, baseAddress);

            var httpGetMetadataBehavior = new ServiceMetadataBehavior
                                       {
                                           HttpGetEnabled = true
                                       };

            _host.Description.Behaviors.Add(httpGetMetadataBehavior);
            _host.Open();

            _instance = instance;
        }

        public TContract HostInstance()
        {
            return _instance;
        }

        public void Close()
        {
            try
            {
                // Only an opened host is closed, and if closing fails the host is aborted so no
                // exception escapes.
                if (_host.State == CommunicationState.Opened)
                {
                    _host.Close();
                }
            }
            catch (Exception)
            {
                _host.Abort();
            }
        }

        public void Dispose()
        {
            Close();
        }            
    }
}
