using System;
using Autofac;

namespace Utils.Standard.Container
{
    /// <summary>
    /// A container helper class with no members of its own.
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
