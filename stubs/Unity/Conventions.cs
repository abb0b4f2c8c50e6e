// Stand-in for Unity.RegistrationByConvention (class X registered for its interface IX) and
// Unity.ServiceLocation (a CommonServiceLocator over a Unity container), which no registry serves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommonServiceLocator;

namespace Unity.RegistrationByConvention
{
    public static class AllClasses
    {
        /// <summary>The concrete classes the assemblies define.</summary>
        public static IEnumerable<Type> FromAssemblies(params Assembly[] assemblies) =>
            assemblies.SelectMany(a => a.DefinedTypes).Where(t => t.IsClass && !t.IsAbstract && !t.IsNested).Select(t => t.AsType());
    }

    public static class WithMappings
    {
        /// <summary>The interface named I plus the class's name, if the class implements one.</summary>
        public static IEnumerable<Type> FromMatchingInterface(Type implementationType) =>
            implementationType.GetInterfaces().Where(i => i.Name == "I" + implementationType.Name);
    }

    public static class UnityContainerRegistrationByConventionExtensions
    {
        public static IUnityContainer RegisterTypes(this IUnityContainer container, IEnumerable<Type> types, Func<Type, IEnumerable<Type>> getFromTypes)
        {
            foreach (var type in types)
                foreach (var from in getFromTypes(type))
                    container.RegisterType(from.IsGenericType ? from.GetGenericTypeDefinition() : from, type);
            return container;
        }
    }
}

namespace Unity.ServiceLocation
{
    public class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly IUnityContainer _container;

        public UnityServiceLocator(IUnityContainer container) => _container = container;

        protected override object DoGetInstance(Type serviceType, string key) => _container.Resolve(serviceType, key);

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType) => _container.ResolveAll(serviceType);
    }
}
