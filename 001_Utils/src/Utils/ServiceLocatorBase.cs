using System;
using System.Collections.Generic;

namespace Utils
{
    public abstract class ServiceLocatorBase
    {
        private Dictionary<Type, Func<object>> services = new Dictionary<Type, Func<object>>();

        /// <summary>
        /// Instantiates service. Will throw if the requested service isn't registered.
        /// </summary>
        /// <returns>Service instance.</returns>
        public T GetService<T>()
        {
            Type type = typeof(T);

            if (!services.ContainsKey(type))
            {
                throw new InvalidOperationException("Requested service is not registered");
            }

            return (T)services[type]();
        }

        /// <summary>
        /// Registers a service signatured under given interface.
        /// </summary>
        /// <param name="serviceResolver">Service creation function.</param>
        public void RegisterService<TInterfaceType>(Func<TInterfaceType> serviceResolver)
        {
            Type type = typeof(TInterfaceType);

            // The first registration for a type wins; later ones are silently ignored, not
            // replaced.
            if (services.ContainsKey(type)) {
                return;
            }

            services[type] = () => serviceResolver();
        }
    }
}
