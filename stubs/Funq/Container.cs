// Stand-in for the Funq IoC container (Funq.Container): factories kept in a dictionary by service
// type and name; each registration builds its instance once, on first resolve, and then reuses it.
using System;
using System.Collections.Generic;

namespace Funq
{
    public sealed class Container
    {
        private readonly Dictionary<Tuple<Type, string>, Func<Container, object>> factories =
            new Dictionary<Tuple<Type, string>, Func<Container, object>>();
        private readonly Dictionary<Tuple<Type, string>, object> instances =
            new Dictionary<Tuple<Type, string>, object>();

        public void Register<TService>(TService instance)
        {
            Register<TService>(null, c => instance);
        }

        public void Register<TService>(Func<Container, TService> factory)
        {
            Register(null, factory);
        }

        public void Register<TService>(string name, Func<Container, TService> factory)
        {
            var key = Tuple.Create(typeof(TService), name);
            factories[key] = c => factory(c);
            instances.Remove(key);
        }

        public TService Resolve<TService>()
        {
            return ResolveNamed<TService>(null);
        }

        public TService ResolveNamed<TService>(string name)
        {
            var key = Tuple.Create(typeof(TService), name);
            object instance;
            if (!instances.TryGetValue(key, out instance))
            {
                Func<Container, object> factory;
                if (!factories.TryGetValue(key, out factory))
                    throw new InvalidOperationException(string.Format("Required dependency of type {0} named '{1}' could not be resolved.", typeof(TService).FullName, name));
                instances[key] = instance = factory(this);
            }
            return (TService)instance;
        }
    }
}
