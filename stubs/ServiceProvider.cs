// Stand-in for the host's service provider (torneTec.Common.ServiceProvider): one process-wide
// table of services, keyed by the Guid of the interface each one is registered under.
using System;
using System.Collections.Concurrent;

namespace torneTec.Common.ServiceProvider
{
    public class ServiceProvider
    {
        private static readonly ConcurrentDictionary<Guid, object> services = new ConcurrentDictionary<Guid, object>();

        public object GetService(Guid guid)
        {
            object service;
            return services.TryGetValue(guid, out service) ? service : null;
        }

        /// <summary>Registers a service under a Guid, replacing any earlier one; null removes it.</summary>
        public void SetService(Guid guid, object service)
        {
            object removed;
            if (service == null)
                services.TryRemove(guid, out removed);
            else
                services[guid] = service;
        }
    }
}
