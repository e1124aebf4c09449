using System;
using Autofac;

namespace Utils.Standard.Container
{
    /// <summary>
    /// Resolves services from the container set in DI at start-up.
    /// </summary>
    public class ContainerHelper : IContainerHelper
    {
        public T Resolve<T>() => DI.Resolve<T>();

        public T GetInstance<T>() => DI.Resolve<T>();

        public T GetInstance<T>(Action<T> setup)
        {
            var instance = DI.Resolve<T>();
            setup(instance);
            return instance;
        }
    }
}
