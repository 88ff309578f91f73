// Stand-in for MvvmCross (not served by a registry): IoC container with constructor injection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        private static readonly Dictionary<Type, Func<object>> Resolvers = new Dictionary<Type, Func<object>>();

        public static void RegisterType<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
        {
            Register(typeof(TInterface), () => IocConstruct(typeof(TType)));
        }

        public static void LazyConstructAndRegisterSingleton<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
        {
            object gate = new object();
            object instance = null;
            Register(typeof(TInterface), () =>
            {
                lock (gate)
                {
                    return instance ??= IocConstruct(typeof(TType));
                }
            });
        }

        public static void ConstructAndRegisterSingleton<TInterface, TType>()
            where TInterface : class
            where TType : class, TInterface
        {
            RegisterSingleton<TInterface>((TInterface)IocConstruct(typeof(TType)));
        }

        public static void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
        {
            Register(typeof(TInterface), () => theObject);
        }

        public static T Resolve<T>() where T : class
        {
            return (T)Resolve(typeof(T));
        }

        public static object Resolve(Type type)
        {
            Func<object> resolver;
            lock (Resolvers)
            {
                if (!Resolvers.TryGetValue(type, out resolver))
                {
                    // This stub throws InvalidOperationException, while the real container throws
                    // its own resolve exception type.
                    throw new InvalidOperationException("Nothing is registered for " + type.FullName);
                }
            }

            return resolver();
        }

        /// <summary>
        /// Builds a type through its public constructor with the most parameters, each resolved from
        /// the container.
        /// </summary>
        public static object IocConstruct(Type type)
        {
            ConstructorInfo constructor = type.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault();
            if (constructor == null)
            {
                throw new InvalidOperationException("No public constructor on " + type.FullName);
            }

            object[] arguments = constructor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray();
            return constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        private static void Register(Type type, Func<object> resolver)
        {
            lock (Resolvers)
            {
                Resolvers[type] = resolver;
            }
        }
    }
}

namespace MvvmCross.Platform.IoC
{
    /// <summary>
    /// An empty class here, while the real injector fills the resolvable properties of objects it
    /// constructs.
    /// </summary>
    public class MvxPropertyInjector
    {
    }
}
