/*
 * Creates WCF service instances by resolving the service type from ServiceLocator.Current, and
 * does nothing on release. The type is only known at runtime, so GetInstance finds the
 * argument-free generic Get on IServiceLocationProvider, closes it over the stored type and
 * invokes it. The message-less overload passes a null message, which is never used.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace Calrevel.ServiceLocation
{
    internal class ServiceLocatorInstanceProvider : IInstanceProvider
    {
        private readonly Type _serviceType;

        public ServiceLocatorInstanceProvider(Type serviceType)
        {
            _serviceType = serviceType;
        }

        public object GetInstance(InstanceContext instanceContext, Message message)
        {
            var getServiceMethod = typeof(IServiceLocationProvider).GetMethod("Get", Type.EmptyTypes).MakeGenericMethod(_serviceType);
            return getServiceMethod.Invoke(ServiceLocator.Current, null);
        }

        public object GetInstance(InstanceContext instanceContext)
        {
            return GetInstance(instanceContext, null);
        }

        public void ReleaseInstance(InstanceContext instanceContext, object instance)
        {
        }
    }
}
