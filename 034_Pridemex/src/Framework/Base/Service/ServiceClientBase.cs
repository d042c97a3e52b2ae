/*
 * Hands out a WCF channel for the service contract T, building one ChannelFactory per closed type
 * T and sharing it across all instances of that type. The factory is created from the endpoint
 * configuration named by ServiceName, and its address is rebuilt by prefixing the
 * "PRIDEMEXServicos" app setting. Each instance then keeps its own channel, created once on first
 * access.
 */
using System;
using System.ServiceModel;

namespace Pridemex.Framework.Base.Service
{
    public class ServiceClientBase<T>
    {
        private static readonly object _channelLock = new object();
        private static ChannelFactory<T> _factory;
        private T _channel;

        public ServiceClientBase()
        {
        }

        public string ServiceName
        {
            // Drops the first two characters of the type name and appends "Service"; a contract
            // named "ABPedido" maps to the endpoint configuration "PedidoService". Names shorter
            // than two characters throw.
            get { return typeof(T).Name.Substring(2) + "Service"; }
        }

        // Property to encapsulate the proxy 
        // implementation.
        public T Channel
        {
            get
            {
                // The null check outside the lock skips locking once this instance has its
                // channel; the factory check inside the lock stops two threads from building the
                // static factory twice.
                if (_channel == null)
                {
                    lock (_channelLock)
                    {
                        if (_factory == null)
                        {
                            _factory = new ChannelFactory<T>(ServiceName);

                            // The configured endpoint's host and path, without the scheme and
                            // trailing slash, are appended to the "PRIDEMEXServicos" app setting.
                            var serviceAddress = _factory.Endpoint.Address.Uri.ToString().Replace("http://", "");
                            serviceAddress = (serviceAddress.Substring(serviceAddress.Length - 1, 1) == "/") ? serviceAddress.Substring(0, serviceAddress.Length - 1) : serviceAddress;
                            var serviceBaseAddress = System.Configuration.ConfigurationManager.AppSettings["PRIDEMEXServicos"].ToString();

                            _factory.Endpoint.Address = new EndpointAddress(serviceBaseAddress + serviceAddress);
                        }
                        _channel = _factory.CreateChannel();
                    }
                }
                return _channel;
            }
        }
    }
}
