// Stand-in for the FreshMvvm library: the container that holds registered instances.
using System;
using System.Collections.Generic;

namespace FreshMvvm
{
    public class FreshIOC
    {
        public static FreshIOC Container { get; } = new FreshIOC();

        private readonly Dictionary<(Type, string), object> _instances = new Dictionary<(Type, string), object>();

        public void Register<T>(T instance, string name = "") where T : class
        {
            lock (_instances)
                _instances[(typeof(T), name)] = instance;
        }

        public T Resolve<T>(string name = "") where T : class
        {
            lock (_instances)
            {
                if (_instances.TryGetValue((typeof(T), name), out object instance))
                    return (T)instance;
            }
            // This stub throws whenever nothing is registered, while for an unnamed request the
            // library's container first tries to construct an unregistered concrete class.
            throw new InvalidOperationException("Nothing registered for " + typeof(T).Name + " " + name);
        }
    }
}
