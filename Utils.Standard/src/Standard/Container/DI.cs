using Autofac;

namespace Utils.Standard.Container
{
    /// <summary>
    /// Holds the Autofac container that the app assigns once at startup.
    /// </summary>
    public static class DI
    {
        private static IContainer _container;
        public static IContainer Container { get { return _container; } set { _container = value; } }

        /// <summary>
        /// Every locator (Container, ContainerResolver, DependencyContainer, AppLib, ServiceLocator) resolves here.
        /// </summary>
        public static T Resolve<T>() => _container.Resolve<T>();
    }
}
