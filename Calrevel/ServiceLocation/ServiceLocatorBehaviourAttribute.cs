/*
 * WCF service behaviour, applied as an attribute on a service class, that makes the host obtain
 * service instances from ServiceLocatorInstanceProvider instead of constructing them itself. Only
 * ApplyDispatchBehavior does work; the binding-parameter and validation hooks are empty.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Calrevel.ServiceLocation
{
    public class ServiceLocatorBehaviourAttribute : Attribute, IServiceBehavior
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // A single provider, which holds only the service type, is shared by every endpoint of
            // every ChannelDispatcher. OfType skips any dispatchers of another type.
            var serviceLocatorInstanceProvider = new ServiceLocatorInstanceProvider(serviceDescription.ServiceType);

            foreach (var channelDispatcher in serviceHostBase.ChannelDispatchers.OfType<ChannelDispatcher>())
            {
                foreach (var endpointDispatcher in channelDispatcher.Endpoints)
                {
                    var dispatchRuntime = endpointDispatcher.DispatchRuntime;
                    dispatchRuntime.InstanceProvider = serviceLocatorInstanceProvider;
                }
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }
}
