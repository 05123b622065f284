using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using ObsaLor.IOC;

namespace Elvelix.IOC
{
    /// <summary>
    /// Small reflection container. RegisterAssembly maps each I*Repository / I*Service interface to
    /// the class implementing it in the application's assemblies; other classes are built as
    /// themselves. Constructor arguments not given are resolved from the container. The session
    /// repository (the class named by the app setting "Elvelix", connection "Elvelix") and the
    /// web caches are single instances; everything else is built fresh on each Resolve.
    /// </summary>
    public class IOCContainer : IIOCContainer
    {
        public static readonly IOCContainer Instance = new IOCContainer();

        private const string Setting = "Elvelix";
        private static readonly string[] Assemblies = { "Elvelix.Repository", "Elvelix.Services", "Elvelix.Mvc" };
        private static readonly string[] SingleInstances = { "PageViewModelCache", "UserCache", "PostViewListModelCache", "CommonCacheProcess" };

        private readonly Dictionary<Type, KeyValuePair<Type, object[]>> map = new Dictionary<Type, KeyValuePair<Type, object[]>>();
        private readonly Dictionary<string, Type> keys = new Dictionary<string, Type>();
        private readonly Dictionary<object, object> instances = new Dictionary<object, object>();

        public void RegisterAssembly()
        {
            foreach (string name in Assemblies)
            {
                Assembly assembly;
                try
                {
                    assembly = Assembly.Load(name);
                }
                catch (FileNotFoundException)
                {
                    continue;
                }
                foreach (Type type in assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && t.IsPublic))
                {
                    keys[type.Name] = type;
                    foreach (Type i in type.GetInterfaces())
                    {
                        if (i.Name.EndsWith("Repository") || i.Name.EndsWith("Service"))
                        {
                            lock (map)
                            {
                                map[i] = new KeyValuePair<Type, object[]>(type, new object[0]);
                            }
                        }
                    }
                }
            }
        }

        public void InjectObject<TType, TImp>(params object[] args)
        {
            lock (map)
            {
                map[typeof(TType)] = new KeyValuePair<Type, object[]>(typeof(TImp), args);
            }
        }

        public T Resolve<T>(params object[] args) where T : class
        {
            return (T)Resolve(typeof(T), args);
        }

        /// <summary>
        /// Builds the class registered under the key (its class name) once, with args as constructor
        /// arguments, and returns that instance on every later call with the same key.
        /// </summary>
        public T Resolve<T>(string key, params object[] args) where T : class
        {
            lock (instances)
            {
                object instance;
                if (!instances.TryGetValue(key, out instance))
                {
                    instances[key] = instance = Create(keys[key], args);
                }
                return (T)instance;
            }
        }

        /// <summary>
        /// Non-generic form of Resolve&lt;T&gt;(args), for callers that hold a Type (the controller factory).
        /// </summary>
        public object Resolve(Type type, params object[] args)
        {
            if (type.Name == "SessionRepository" || type.Name == "ISessionRepository")
            {
                return Resolve<object>(ConfigurationManager.AppSettings[Setting], Setting);
            }
            KeyValuePair<Type, object[]> registration;
            lock (map)
            {
                if (!map.TryGetValue(type, out registration))
                {
                    registration = new KeyValuePair<Type, object[]>(type, new object[0]);
                }
            }
            if (args.Length == 0)
            {
                args = registration.Value;
            }
            if (!SingleInstances.Contains(registration.Key.Name))
            {
                return Create(registration.Key, args);
            }
            lock (instances)
            {
                object instance;
                if (!instances.TryGetValue(registration.Key, out instance))
                {
                    instances[registration.Key] = instance = Create(registration.Key, args);
                }
                return instance;
            }
        }

        /// <summary>
        /// Given args go to the matching constructor; without args the public constructor with the
        /// most parameters is used, each parameter resolved from the container.
        /// </summary>
        private object Create(Type type, object[] args)
        {
            if (args.Length > 0)
            {
                return Activator.CreateInstance(type, args);
            }
            ConstructorInfo ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            return ctor.Invoke(ctor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
        }
    }
}
