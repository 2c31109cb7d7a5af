// Stand-in for the Composite UI Application Block (CAB), written from the callers.
// The services of a WorkItem, looked up by type here and then in the parent WorkItems.
using System;
using System.Collections.Generic;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// The services of a WorkItem, keyed by the type they are registered as.
    /// </summary>
    public class ServiceCollection
    {
        private readonly WorkItem _workItem;
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        internal ServiceCollection(WorkItem workItem)
        {
            _workItem = workItem;
        }

        #region Add

        /// <summary>
        /// Adds an existing service under its type parameter; its injections and subscriptions are
        /// wired.
        /// </summary>
        public TService Add<TService>(TService serviceInstance)
        {
            Add(typeof(TService), serviceInstance);
            return serviceInstance;
        }

        /// <summary>
        /// Adds an existing service under the given type; its injections and subscriptions are
        /// wired.
        /// </summary>
        public void Add(Type serviceType, object serviceInstance)
        {
            if (serviceInstance == null)
            {
                throw new ArgumentNullException("serviceInstance");
            }
            Register(serviceType, serviceInstance);
            _workItem.WireService(serviceInstance);
        }

        /// <summary>
        /// Builds and adds a service of the type, registered as the type itself.
        /// </summary>
        public TService AddNew<TService>()
        {
            return (TService)AddNew(typeof(TService), typeof(TService));
        }

        /// <summary>
        /// Builds and adds a service of type TService, registered as TRegisterAs.
        /// </summary>
        public TService AddNew<TService, TRegisterAs>()
            where TService : TRegisterAs
        {
            return (TService)AddNew(typeof(TService), typeof(TRegisterAs));
        }

        /// <summary>
        /// Builds and adds a service of the type, registered as registerAs.
        /// </summary>
        public object AddNew(Type serviceType, Type registerAs)
        {
            Register(registerAs, new OnDemand(serviceType));
            return Get(registerAs, true);
        }

        /// <summary>
        /// Registers a service type that is built on the first lookup.
        /// </summary>
        public void AddOnDemand<TService>()
        {
            AddOnDemand(typeof(TService), typeof(TService));
        }

        /// <summary>
        /// Registers a service of type serviceType under registerAs, built on the first lookup.
        /// </summary>
        public void AddOnDemand(Type serviceType, Type registerAs)
        {
            Register(registerAs, new OnDemand(serviceType));
        }

        #endregion

        #region Get, Contains, Remove

        /// <summary>
        /// The service registered as TService, or null.
        /// </summary>
        public TService Get<TService>()
        {
            return (TService)Get(typeof(TService), false);
        }

        /// <summary>
        /// The service registered as TService; throws <see cref="ServiceMissingException"/> when
        /// ensureExists and it is missing.
        /// </summary>
        public TService Get<TService>(bool ensureExists)
        {
            return (TService)Get(typeof(TService), ensureExists);
        }

        /// <summary>
        /// The service registered as the type (here or in a parent WorkItem), or null.
        /// </summary>
        public object Get(Type serviceType)
        {
            return Get(serviceType, false);
        }

        /// <summary>
        /// The service registered as the type (here or in a parent WorkItem); throws
        /// <see cref="ServiceMissingException"/> when ensureExists and it is missing.
        /// </summary>
        public object Get(Type serviceType, bool ensureExists)
        {
            object service;
            OnDemand onDemand = null;
            lock (_services)
            {
                if (_services.TryGetValue(serviceType, out service))
                {
                    onDemand = service as OnDemand;
                }
            }
            if (onDemand != null)
            {
                service = BuildOnDemand(serviceType, onDemand);
            }
            if (service == null && _workItem.Parent != null)
            {
                service = _workItem.Parent.Services.Get(serviceType, false);
            }
            if (service == null && ensureExists)
            {
                throw new ServiceMissingException(serviceType);
            }
            return service;
        }

        /// <summary>
        /// Whether a service is registered as the type, here or in a parent WorkItem.
        /// </summary>
        public bool Contains(Type serviceType)
        {
            lock (_services)
            {
                if (_services.ContainsKey(serviceType))
                {
                    return true;
                }
            }
            return _workItem.Parent != null && _workItem.Parent.Services.Contains(serviceType);
        }

        /// <summary>
        /// Whether a service is registered as the type in this WorkItem.
        /// </summary>
        public bool ContainsLocal(Type serviceType)
        {
            lock (_services)
            {
                return _services.ContainsKey(serviceType);
            }
        }

        /// <summary>
        /// Removes the service registered as the type in this WorkItem.
        /// </summary>
        public void Remove(Type serviceType)
        {
            lock (_services)
            {
                _services.Remove(serviceType);
            }
        }

        #endregion

        private void Register(Type registerAs, object service)
        {
            lock (_services)
            {
                if (_services.ContainsKey(registerAs))
                {
                    throw new ArgumentException("A service of type " + registerAs.FullName + " is already registered.");
                }
                _services.Add(registerAs, service);
            }
        }

        private object BuildOnDemand(Type registerAs, OnDemand onDemand)
        {
            if (onDemand.Building)
            {
                throw new ServiceMissingException(registerAs);
            }
            onDemand.Building = true;
            object service;
            try
            {
                service = _workItem.BuildObject(onDemand.ServiceType);
            }
            finally
            {
                onDemand.Building = false;
            }
            lock (_services)
            {
                _services[registerAs] = service;
            }
            return service;
        }

        /// <summary>
        /// Marks a service that is built on its first lookup.
        /// </summary>
        private sealed class OnDemand
        {
            public readonly Type ServiceType;
            public bool Building;

            public OnDemand(Type serviceType)
            {
                ServiceType = serviceType;
            }
        }
    }

    /// <summary>
    /// Thrown when a required service is not registered.
    /// </summary>
    public class ServiceMissingException : Exception
    {
        /// <summary>
        /// Builds the exception for the missing service type.
        /// </summary>
        public ServiceMissingException(Type serviceType)
            : base("Service " + serviceType.FullName + " is not available in the current context.")
        {
        }
    }
}
