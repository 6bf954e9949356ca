/*
 * Checks the static ServiceLocator: Current is refused until a provider is set and then returns
 * that provider. It also checks that a WCF host carrying ServiceLocatorBehaviourAttribute takes
 * its service instance from the provider instead of constructing one. Provider is a stub: Get<T>
 * hands back whatever object was put in Service, and every other lookup throws. Both tests change
 * process-wide state, so the Static state collection stops xUnit from running them in parallel
 * with other members of that collection.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Calrevel.ServiceLocation;
using Xunit;

namespace Calrevel.Tests
{
    [Collection("Static state")]
    public class ServiceLocatorTests
    {
        [ServiceContract]
        public interface IGreeter
        {
            [OperationContract]
            string Greet(string name);
        }

        public class Greeter : IGreeter
        {
            /// <summary>
            /// Counts calls so the test can prove the host used this exact instance.
            /// </summary>
            public int Calls;

            public string Greet(string name)
            {
                Calls++;
                return string.Format("Hello {0}", name);
            }
        }

        private class Provider : IServiceLocationProvider
        {
            public object Service;

            public T Get<T>()
            {
                return (T)Service;
            }

            public object Get(Type type)
            {
                throw new NotSupportedException();
            }

            public T Get<T>(string namedInstance)
            {
                throw new NotSupportedException();
            }

            public IEnumerable<T> GetAll<T>()
            {
                throw new NotSupportedException();
            }

            public object GetService(Type serviceType)
            {
                throw new NotSupportedException();
            }
        }

        [Fact]
        public void CurrentIsTheProviderOnceSet()
        {
            var provider = new Provider();
            // The locator is static, so it is cleared first to drop any provider an earlier test
            // left behind.
            ServiceLocator.SetLocationProvider(null);

            Assert.False(ServiceLocator.IsSet);
            Assert.Throws<ApplicationException>(() => ServiceLocator.Current);
            ServiceLocator.SetLocationProvider(provider);
            Assert.True(ServiceLocator.IsSet);
            Assert.Same(provider, ServiceLocator.Current);
        }

        [Fact]
        public void WcfServiceInstancesComeFromTheServiceLocator()
        {
            var greeter = new Greeter();
            ServiceLocator.SetLocationProvider(new Provider { Service = greeter });
            // Port 0 makes the OS pick a free port; the listener is stopped straight away so the
            // WCF host can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var address = string.Format("http://127.0.0.1:{0}/greeter", ((IPEndPoint)listener.LocalEndpoint).Port);
            listener.Stop();

            // The host is given the Greeter type, not the instance. Only the added behaviour can
            // route calls to the greeter object created above.
            var host = new ServiceHost(typeof(Greeter), new Uri(address));
            host.AddServiceEndpoint(typeof(IGreeter), new BasicHttpBinding(), "");
            host.Description.Behaviors.Add(new ServiceLocatorBehaviourAttribute());
            host.Open();
            try
            {
                var factory = new ChannelFactory<IGreeter>(new BasicHttpBinding(), new EndpointAddress(address));
                var reply = factory.CreateChannel().Greet("Calrevel");
                factory.Close();

                Assert.Equal("Hello Calrevel", reply);
                // One call on the local greeter shows the request was served by the provider's
                // instance and not a new Greeter.
                Assert.Equal(1, greeter.Calls);
            }
            finally
            {
                // Closing in finally releases the port even when an assertion fails.
                host.Close();
            }
        }
    }
}
