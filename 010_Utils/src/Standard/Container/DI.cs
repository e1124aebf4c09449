using Autofac;

namespace Utils.Standard.Container
{
    /// <summary>
    /// Holds the Autofac container that the app assigns once at startup.
    /// </summary>
    public static class DI
    {
        private static IContainer _container;
        public static IContainer Container { set { _container = value; } }
    }
}
