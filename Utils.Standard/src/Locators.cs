using Autofac;
using Utils.Standard.Container;

namespace Utils
{
    /// <summary>
    /// Static locator; resolves from the one container set in DI at start-up.
    /// </summary>
    public static class Container
    {
        public static T Resolve<T>() => DI.Resolve<T>();
    }

    /// <summary>
    /// Static locator; a "child" is a service that may or may not be registered.
    /// </summary>
    public static class ContainerResolver
    {
        public static T Resolve<T>() => DI.Resolve<T>();

        public static bool HasChild<T>() => DI.Container.IsRegistered<T>();

        public static T ResolveChild<T>() where T : class => DI.Container.ResolveOptional<T>();
    }

    /// <summary>
    /// Static locator over the container set in DI at start-up.
    /// </summary>
    public static class DependencyContainer
    {
        public static T Resolve<T>() => DI.Resolve<T>();
    }

    /// <summary>
    /// Gives the start-up container to code that wants the container itself.
    /// </summary>
    public static class AppLib
    {
        public static IContainer Container => DI.Container;

        /// <summary>
        /// The app's texts looked up by name.
        /// </summary>
        public static Allano.Standard.TranslationSystem.Translation Translation { get; } = new Allano.Standard.TranslationSystem.Translation();
    }

    /// <summary>
    /// Instance locator over the container set in DI at start-up.
    /// </summary>
    public class ServiceLocator
    {
        public static ServiceLocator Instance { get; } = new ServiceLocator();

        public T Resolve<T>() => DI.Resolve<T>();
    }
}
