// Stand-in for Unity's service locator adapter (Unity.ServiceLocation.UnityServiceLocator, not served):
// the Common Service Locator answered by a Unity container.
using System;
using System.Collections.Generic;
using CommonServiceLocator;

namespace Unity.ServiceLocation
{
    public class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly IUnityContainer _container;

        public UnityServiceLocator(IUnityContainer container)
        {
            _container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return _container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _container.ResolveAll(serviceType);
        }
    }
}
